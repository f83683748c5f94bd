/*
 * Level map UI flags with one bit each, valued 1, 2 and 4, which can be combined.
 */
using System;

namespace Realize.Battle.Model
{
	[Flags]
	public enum LevelMapFunctions
	{
		[Label("ポーズボタン非表示")]
		HidePauseButton = 1,
		[Label("時間非表示")]
		HideQuestTimer = 2,
		[Label("ポーズミッション-リタイア-再開ボタン非表示")]
		HideMissionPauseRetireRestartButtons = 4
	}
}
