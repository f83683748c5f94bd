using UnityEngine;

namespace AssetImport
{
	/// <summary>Base assets built into the client (Resources), shared by loaded characters.</summary>
	public static class RuntimeBaseAsset
	{
		public const string baseAnimatorEventCharPath = "BaseAnimatorEventChar";

		/// <summary>The event character's animator controller, whose stub states loaded clips override.</summary>
		public static RuntimeAnimatorController LoadBaseAnimatorEventChar()
		{
			return Resources.Load<RuntimeAnimatorController>(baseAnimatorEventCharPath);
		}
	}
}
