using System;
using UnityEngine;

namespace Realize.MapChip
{
	public enum MapChipTypes
	{
		Out2x2=0,
		Floor2x2=1,
		OutLType=2,
		FloorLType=3,
		HalfHalf=4,
		/// <summary>
		/// Empty is -1, outside the 0 to 4 range of real chips. default(MapChipTypes) is therefore
		/// Out2x2, not Empty.
		/// </summary>
		Empty=-1,
	}


	public enum ChipKind
	{
		/// <summary>
		/// 床
		/// </summary>
		Ground,
		/// <summary>
		/// 壁の底
		/// </summary>
		Bottom,
		/// <summary>
		/// 壁
		/// </summary>
		Object,
		/// <summary>
		/// 2重に置く奴
		/// </summary>
		Wall,
	}
}
