/*
 * Tutorial behaviour-tree task that presses a named UI button from code. DoOnStart looks up the
 * object by targetButtonUiName through the parent control and caches its Button and SkillButtonUi,
 * either of which may be missing. DoOnUpdate fires whichever of them exist.
 */
using UnityEngine;
using UnityEngine.UI;

using BehaviorDesigner.Runtime; 	// Behavior

using BehaviorDesigner.Runtime.Tasks;
using Realize.Battle.Controller;

namespace Assets.Game.Tutorial.BehaviourTree
{
	[TaskCategory("RealizeTutorial/UI Basic")]
	[TaskDescription("指定ボタン機能実行。実行の可否にかかわらず必ず成功。")]
	public class InvokeButtonProgram : TutorialActionBase
	{
		public string targetButtonUiName;
		private Button targetButton;
		private SkillButtonUi targetSkillButton;

		/// <summary>
		/// 起動時1回実行
		/// </summary>
		protected override void DoOnStart()
		{
			RectTransform targetUi = parentControl.GetTargetUiObject(targetButtonUiName);
			targetButton = targetUi.GetComponent<Button>();
			targetSkillButton = targetUi.GetComponent<SkillButtonUi>();
		}

		/// <summary>
		/// 毎フレーム実行
		/// </summary>
		/// <returns></returns>
		protected override TaskStatus DoOnUpdate()
		{
			// Buttonにあらかじめ登録されている命令を実行
			// ☆注意：EditorのButtonを見る限りはInteractableのチェックを常時無効にしているようであり、
			// 押せないButtonの機能を使おうとした場合は正常に機能しない可能性あり
			if (targetButton != null) targetButton.onClick.Invoke();

			// 戦闘中スキルに関するボタン処理が入っていれば呼び出す
			if (targetSkillButton != null) targetSkillButton.OnPointerClick(null);

			// Success is returned even when neither component was found.
			return TaskStatus.Success;
		}

	}
}
