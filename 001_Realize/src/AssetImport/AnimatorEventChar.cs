using UnityEngine;

namespace AssetImport
{
	/// <summary>
	/// Drives the event character's animator (BaseAnimatorEventChar): transitTo picks the sequence to play
	/// (start, loop, end; see the BaseAnimatorEventCharSeq* behaviours), gotoSeqEnd ends it back to idle.
	/// The overlay layer plays its stub states directly.
	/// </summary>
	public class AnimatorEventChar
	{
		public const int transitTalk = 1;

		readonly Animator animator;
		int overlayLayer = -1;

		public AnimatorEventChar(Animator animator)
		{
			this.animator = animator;
		}

		public void Idle()
		{
			animator.SetBool("gotoSeqEnd", true);
		}

		public void Talk()
		{
			animator.SetBool("gotoSeqEnd", false);
			animator.SetInteger("transitTo", transitTalk);
		}

		public void EnableOverlay(int layer)
		{
			overlayLayer = layer;
		}

		public void OverlayIdle()
		{
			PlayOverlay("stub_idle");
		}

		public void OverlayS1()
		{
			PlayOverlay("stub_s1");
		}

		void PlayOverlay(string state)
		{
			if (overlayLayer < 0) {
				Debug.LogError("[AnimatorEventChar] EnableOverlay first: " + state);
				return;
			}
			animator.Play(state, overlayLayer, 0f);
		}
	}
}
