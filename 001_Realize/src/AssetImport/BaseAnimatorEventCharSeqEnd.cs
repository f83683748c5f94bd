/*
 * Once the state has played through, resets transitTo to zero and clears both sequence flags on
 * the animator.
 */
#region using

using UnityEngine;

#endregion

namespace AssetImport {
	public class BaseAnimatorEventCharSeqEnd : StateMachineBehaviour {
		override public void OnStateUpdate (Animator animator, AnimatorStateInfo stateInfo, int layerIndex) {
			if (stateInfo.normalizedTime >= 1d) {
				animator.SetInteger("transitTo", 0);
				animator.SetBool("gotoSeqLoop", false);
				animator.SetBool("gotoSeqEnd", false);
			}
		}
	}
}
