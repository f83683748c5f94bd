/*
 * Clears both sequence flags on entry, then sets gotoSeqLoop once the state has played through;
 * BaseAnimatorEventCharSeqEnd later clears that flag.
 */
#region using

using UnityEngine;

#endregion

namespace AssetImport {
	public class BaseAnimatorEventCharSeqStart : StateMachineBehaviour {
		override public void OnStateEnter (Animator animator, AnimatorStateInfo stateInfo, int layerIndex) {
			animator.SetBool("gotoSeqLoop", false);
			animator.SetBool("gotoSeqEnd", false);
		}

		override public void OnStateUpdate (Animator animator, AnimatorStateInfo stateInfo, int layerIndex) {
			if (stateInfo.normalizedTime >= 1d) {
				animator.SetBool("gotoSeqLoop", true);
			}
		}
	}
}
