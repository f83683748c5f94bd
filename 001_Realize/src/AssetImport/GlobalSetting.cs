using System;
using UnityEngine;

namespace AssetImport
{
	/// <summary>
	/// Import settings shared by all models (Resources/GlobalSetting).
	/// </summary>
	public class GlobalSetting : ScriptableObject
	{
		[Serializable]
		public class WeaponScale
		{
			public ModelScaleTarget target;
			/// <summary>0 applies to every style without an entry of its own.</summary>
			public int styleId;
			public float scale = 1f;
		}

		public WeaponScale[] weaponScales = new WeaponScale[0];

		static GlobalSetting _instance;

		public static GlobalSetting instance
		{
			get
			{
				if (_instance == null) {
					_instance = Resources.Load<GlobalSetting>(AssetPathUtil.FileNameWithoutExtension(AssetPathDef.globalSettingAssetPath));
				}
				return _instance;
			}
		}

		/// <summary>
		/// Scale of a weapon of the style shown for the target: the style's entry, else the target's default (styleId 0),
		/// else -1 (keep the model's scale).
		/// </summary>
		public static float GetWeaponScale(ModelScaleTarget target, int styleId)
		{
			var setting = instance;
			if (setting == null || setting.weaponScales == null) {
				return -1f;
			}
			var entry = Array.Find(setting.weaponScales, w => w.target == target && w.styleId == styleId)
				?? Array.Find(setting.weaponScales, w => w.target == target && w.styleId == 0);
			return entry != null ? entry.scale : -1f;
		}
	}
}
