/*
 * Defines two Behavior Designer tutorial tasks that switch the guard off or on through
 * parentControl and finish at once. GuardAndWaitButton has only an empty constructor.
 */
using BehaviorDesigner.Runtime;
using BehaviorDesigner.Runtime.Tasks;
using UnityEngine;


namespace Assets.Game.Tutorial.BehaviourTree {
	public class GuardAndWaitButton {
	
		public GuardAndWaitButton() {
		}
	}
	
	
	
	[TaskCategory("RealizeTutorial/ユーザーの操作")]
	[TaskDescription("guard無効")]
	public class GuardClose : TutorialActionBase {
		
		/// <summary>
		/// The task returns Success in the same update, so the tree moves on without waiting for
		/// input.
		/// </summary>
		protected override TaskStatus DoOnUpdate() {
			this.parentControl.DisableGuard();
			return TaskStatus.Success;
		}
	}	//end class GuardClose
	
	
	
	[TaskCategory("RealizeTutorial/ユーザーの操作")]
	[TaskDescription("guard有効。")]
	public class GuardOpen : TutorialActionBase {
		
		protected override TaskStatus DoOnUpdate() {
			this.parentControl.EnableGuard();
			return TaskStatus.Success;
		}
	}	//end class GuardOpen
	
}
