using UnityEngine;

namespace Realize.MapChip
{
	/// <summary>
	/// 自由に置いて自由に表示する事ができるヤツ
	/// </summary>
	public enum FreeObjectKind
	{
		/// <summary>
		/// This is the only member, so it is also the default value 0.
		/// </summary>
		Decolation,
	}
}
