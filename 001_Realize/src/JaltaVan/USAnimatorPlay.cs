/*
 * Starts an Animator state and/or trigger when the sequencer reaches this event. With syncSequence
 * set, it also freezes or resumes that Animator every frame so it follows whether the sequencer is
 * playing. FireEvent and Update share the animator reference. Update uses isPause to remember a
 * freeze, so speed is restored only once after the sequencer plays again.
 */
namespace JaltaVan
{
    using UnityEngine;

    [USequencerFriendlyName("AnimatorPlay")]
    [USequencerEvent("Extension/Animator/PlayAnimation")]
    public class USAnimatorPlay : USEventBase
    {
        public USSequencer thisSequencer;
        public Animator animator;

        public string animationClipName = string.Empty;
        public string animationTrigger = string.Empty;

        /// <summary>
        /// Set only when Update has frozen the animator; the resume branch needs it, so an animator
        /// that was never frozen is left alone.
        /// </summary>
        bool isPause = false;
        public bool syncSequence = false;

        public override void FireEvent()
        {
            // Both the clip name and the trigger may be set; an empty value skips just that step.
            if (!string.IsNullOrEmpty(animationClipName))
            {
                animator.Play(animationClipName);
            }

            if (!string.IsNullOrEmpty(animationTrigger))
            {
                animator.SetTrigger(animationTrigger);
            }
        }

        public override void ProcessEvent(float deltaTime)
        {}

        public override void StopEvent()
        {
            if (!AffectedObject)
            {
                return;
            }
        }

        void Update()
        {
            if(!syncSequence)
            {
                return;
            }

            if(!thisSequencer.IsPlaying)
            {
                if(animator.gameObject.activeSelf)
                {
                    // While the sequencer is stopped, an active animator in some other layer-0
                    // state keeps speed 1 and is not marked paused. An inactive animator, or one
                    // in the named clip's state, is frozen below.
                    if (!animator.GetCurrentAnimatorStateInfo(0).IsName(animationClipName))
                    {
                        animator.speed = 1;
                        return;
                    }
                }

                animator.speed = 0.0f;
                isPause = true;
            }
            else if(isPause)
            {
                animator.speed = 1;
                isPause = false;                
            }
        }
    }
}
