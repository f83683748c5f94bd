/*
 * Replays this animator state from the start once its normalized time reaches one, so it repeats.
 */
#region using

using UnityEngine;

#endregion

namespace AssetImport {
	public class BaseAnimatorEventCharLoopState : StateMachineBehaviour {
		override public void OnStateUpdate (Animator animator, AnimatorStateInfo stateInfo, int layerIndex) {
			if (stateInfo.normalizedTime >= 1d) {
				animator.Play(stateInfo.shortNameHash, layerIndex, 0f);
			}
		}
	}
}
