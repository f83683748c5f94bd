/*
 * Combinable per-character flags with one bit each, valued 1, 2, 4 and 8. Each flag carries a
 * Label attribute.
 */
using System;

namespace Realize.Battle.Model
{
	[Flags]
	public enum CharacterSpecialFunctions
	{
		[Label("敵討伐クリア条件に含めない")]
		ExcludeKillClearCondition = 1,
		[Label("頭上HUDの表示をしない")]
		NoFloatingHUD = 2,
		[Label("ミニマップ上に表示しない")]
		NoMinimapDisplay = 4,
		[Label("ロックオン検索優先度を低く")]
		LowLockOnSearchPriority = 8
	}
}
