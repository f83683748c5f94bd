/*
 * Plays a start, win or lose clip on each character that timelineCtrl selects for the chosen
 * target, by moving its animator onto an override of uanimCtrl. For every target, PlayMotion
 * records the root-motion flag, controller and stub_idle clip into fields. It finds the clip by
 * the character's MasterId and starts ReplaceAC. ReplaceAC copies those fields into locals before
 * it first yields, plays the clip, and after the sequencer stops may restore the original
 * controller and root-motion setting. OnDestroy also restores the last character handled.
 */
namespace JaltaVan
{
    using System.Collections;
    using System.Collections.Generic;
    using System.Linq;
    using UnityEngine;
    using AssetBundles;

    [USequencerFriendlyName("MotionPlay")]
    [USequencerEvent("Extension/Motion/Motion Play")]
    [USequencerEventHideDuration]
    public class USMotionPlay : USEventBase
    {
        public TimelineCtrl.Target target;
        /// <summary>
        /// When true, EndMotion is passed to the animator as true and the character is not restored
        /// after the sequencer stops.
        /// </summary>
        public bool endMotion;
        bool animatorRootMotion;
        public RuntimeAnimatorController uanimCtrl;
        Animator animator;
        Animator uAnimator;
        RuntimeAnimatorController animCtrl;
        AnimationClip animClip;
        AnimationClip choiceClip, choiceLoopClip;
        /// <summary>
        /// Once set by a non-boss Win motion, makes ReplaceAC also copy endMotion into the
        /// animator's Loop parameter.
        /// </summary>
        bool isWin = false;
        /// <summary>
        /// Set for the Start motion so the motion clip loops; it is cleared when a character is
        /// restored.
        /// </summary>
        bool isloop;

        public Motion motion;
        public enum Motion
        {
            Start,
            Win,
            Lose
        }

        List<uSequencerCtrl.AnimData> choiceClips;

        public override void FireEvent()
        {
            if (!Application.isPlaying)
            {
                return;
            }
            PlayMotion();
        }

        public override void ProcessEvent(float deltaTime)
        { }

        public void PlayMotion()
        {
            uSequencerCtrl uCtrl = SingletonMonoBehaviour<uSequencerCtrl>.Instance;
            if(uCtrl.animDataList.Count == 0)
            {
                return;
            }
            for (int i = 0; i < timelineCtrl.SelectTargets(target).Count; i++)
            {
                var character = timelineCtrl.SelectTargets(target)[i];
                animator = character.GetComponentInChildren<Animator>();
                animatorRootMotion = animator.applyRootMotion;
                // Root motion is forced on for the motion; the earlier flag is kept in
                // animatorRootMotion for restoring.
                animator.applyRootMotion = true;
                animCtrl = animator.runtimeAnimatorController;
                // Cleared for each character, so a clip found for an earlier one is not reused
                // when this one has no match.
                choiceClip = null;

                var overrideController = animator.runtimeAnimatorController as AnimatorOverrideController;
                if (overrideController != null)
                {
                    animClip = overrideController["stub_idle"];
                }
                switch (motion)
                {
                    case Motion.Start:
                        InsertClip("start", i);
                        isloop = true;
                        break;
                    case Motion.Win:
                        // This checks timelineCtrl.target, not this event's target field; on a
                        // boss timeline both Win and Lose fall back to the start clip.
                        if (timelineCtrl.target == TimelineCtrl.Target.Boss)
                        {
                            InsertClip("start", i);
                        }
                        else
                        {
                            InsertClip("win", i);
                            isWin = true;
                        }
                        break;
                    case Motion.Lose:
                        if (timelineCtrl.target == TimelineCtrl.Target.Boss)
                        {
                            InsertClip("start", i);
                        }
                        else
                        {
                            InsertClip("lose", i);
                        }
                        break;

                }

                if (choiceClip != null)
                {
                    // One coroutine per character that has a clip; characters without a match keep
                    // their own controller.
                    StartCoroutine(ReplaceAC());
                }
            }                 
        }

        IEnumerator ReplaceAC()
        {
            // Snapshot taken before the first yield, because PlayMotion's next loop pass
            // overwrites these shared fields before this coroutine resumes.
            Animator animator = this.animator;
            AnimationClip choiceClip = this.choiceClip;
            AnimationClip animClip = this.animClip;
            bool animatorRootMotion = this.animatorRootMotion;
            RuntimeAnimatorController animCtrl = this.animCtrl;
            yield return ABLoadLoopClip(choiceClip.name);
            // Read only after the load has finished, since ABLoadLoopClip writes its result into
            // the shared field.
            AnimationClip choiceLoopClip = this.choiceLoopClip;
            AnimatorOverrideController overrideAnimatorController = new AnimatorOverrideController();
            overrideAnimatorController.runtimeAnimatorController = uanimCtrl;
            overrideAnimatorController["uSequencerMotion"] = choiceClip;
            if (isloop)
            {
                overrideAnimatorController["uSequencerMotion"].wrapMode = WrapMode.Loop;
            }
            if (choiceLoopClip != null)
            {
                overrideAnimatorController["uSequencerLoopMotion"] = choiceLoopClip;
                overrideAnimatorController["uSequencerLoopMotion"].wrapMode = WrapMode.Loop;
            }
            overrideAnimatorController["stub_idle"] = animClip;
            overrideAnimatorController["stub_idle"].wrapMode = WrapMode.Loop;
            animCtrl = animator.runtimeAnimatorController;
            animator.runtimeAnimatorController = overrideAnimatorController;
            animator.Play("uSequencerMotion");
            animator.SetBool("EndMotion", endMotion);
            if (isWin)
            {
                animator.SetBool("Loop", endMotion);
            }

            var wait = new WaitForEndOfFrame();
            // Checks once per frame until the uSequencerCtrl sequencer stops playing, and only
            // then decides whether to restore.
            while (SingletonMonoBehaviour<uSequencerCtrl>.Instance.sequencer.IsPlaying)
            {
                yield return wait;
            }

            // Restores only when the motion is not held by endMotion and no loop clip was found;
            // otherwise the character stays on the override controller.
            if(!endMotion && choiceLoopClip == null)
            {
                isloop = false;
                // Moves the parent to where root motion carried the model and recentres the model
                // under it, so the character keeps its new spot once root motion is reset.
                animator.gameObject.transform.parent.position = animator.gameObject.transform.position;
                animator.gameObject.transform.localPosition = new Vector3(0, 0, 0);
                animator.applyRootMotion = animatorRootMotion;
                animator.runtimeAnimatorController = animCtrl;
            }
        }

        IEnumerator ABLoadLoopClip(string s)
        {
            yield return ABLoader.Init();

            // E.g. a clip named "chara_start" loads "chara_loop"; a name without "start", or with
            // it at index 0, loads nothing.
            if (s.IndexOf("start") > 0)
            {
                var req = ABLoader.instance.LoadAsset(s.Replace("start", "loop"), false);
                yield return req;
                choiceLoopClip = req.GetAsset<AnimationClip>();
            }
        }

        private void InsertClip(string s, int j)
        {
            uSequencerCtrl uCtrl = SingletonMonoBehaviour<uSequencerCtrl>.Instance;
            // Keeps entries whose id is the MasterId of the j-th selected character.
            choiceClips = uCtrl.animDataList.FindAll(bn => bn.id == timelineCtrl.SelectTargets(target)[j].localParam.MasterId);
            bool isChoiceClipExists = false;
            for(int count = 0; count < choiceClips.Count; count++)
            {
                if(choiceClips[count].animName == "stub_" + s)
                {
                    isChoiceClipExists = true;
                }
            }
            if(isChoiceClipExists)
            {
                choiceClip = choiceClips.First(bn => bn.animName == "stub_" + s).animClip;
            }
        }

        void OnDestroy()
        {
            StopCoroutine(ReplaceAC());
            if (choiceClip != null)
            {
                StopCoroutine(ABLoadLoopClip(choiceClip.name));
            }
            // Restores the animator PlayMotion handled last, with the same position hand-off
            // ReplaceAC uses.
            if (animator != null)
            {
                animator.gameObject.transform.parent.position = animator.gameObject.transform.position;
                animator.gameObject.transform.localPosition = new Vector3(0, 0, 0);
                animator.applyRootMotion = animatorRootMotion;
                animator.runtimeAnimatorController = animCtrl;
            }
        }
    }
}
