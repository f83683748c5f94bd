/*
 * Puts the gacha-result hero's animator on a controller built over uanimCtrl to play that
 * character's "win" clip, and restores the previous controller on destroy. PlayMotion finds the
 * hero model under GachaGetSceneCtrl and remembers its controller and its stub_idle clip.
 * InsertClip then looks up the clip for the current result's id in uSequencerCtrl.animDataList. If
 * one is found, ReplaceAC loads an optional matching loop clip from asset bundles. It then builds
 * an override controller holding the motion, loop and idle clips, installs it and starts the
 * motion.
 */
namespace JaltaVan
{
    using System.Collections;
    using System.Collections.Generic;
    using System.Linq;
    using UnityEngine;
    using AssetBundles;

    [USequencerFriendlyName("GachaGetMotionPlay")]
    [USequencerEvent("Extension/Gacha/GachaGetMotionPlay")]
    public class USGachaGetMotionPlay : USEventBase
    {
        /// <summary>
        /// First child of the hero model; its child Animator is the one driven, and it is re-read
        /// on each PlayMotion.
        /// </summary>
        GameObject target;

        public RuntimeAnimatorController uanimCtrl;
        Animator animator;
        Animator uAnimator;
        /// <summary>
        /// Controller the hero had before the swap; OnDestroy assigns it back to the animator.
        /// </summary>
        RuntimeAnimatorController animCtrlBuf;
        AnimationClip animClip;
        AnimationClip choiceClip, choiceLoopClip;
        public Motion motion;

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
            // With no animation data no clip could match, so the hero is left untouched.
            if (uCtrl.animDataList.Count == 0)
            {
                return;
            }
            if (SingletonMonoBehaviour<GachaGetSceneCtrl>.Instance.getCutSceneHeroObject.model.transform.childCount == 0)
            {
                Debug.LogError("ガチャ演出アニメーション再生時にオブジェクトがない");
                return;
            }
            target = SingletonMonoBehaviour<GachaGetSceneCtrl>.Instance.getCutSceneHeroObject.model.transform.GetChild(0).gameObject;
            animator = target.GetComponentInChildren<Animator>();
            animCtrlBuf = animator.runtimeAnimatorController;

            // stub_idle is read only from an override controller; with a plain controller animClip
            // keeps whatever value it already had.
            var overrideController = animCtrlBuf as AnimatorOverrideController;
            if (overrideController != null)
            {
                animClip = overrideController["stub_idle"];
            }
            InsertClip("win");
            // Without a "stub_win" entry for this character no coroutine starts and the animator
            // keeps its own controller.
            if (choiceClip != null)
            {
                StartCoroutine(ReplaceAC());
            }

        }

        IEnumerator ReplaceAC()
        {
            yield return ABLoadLoopClip(choiceClip.name);
            AnimatorOverrideController overrideAnimatorController = new AnimatorOverrideController();
            overrideAnimatorController.runtimeAnimatorController = uanimCtrl;
            overrideAnimatorController["uSequencerMotion"] = choiceClip;
            if (choiceLoopClip != null)
            {
                overrideAnimatorController["uSequencerLoopMotion"] = choiceLoopClip;
                overrideAnimatorController["uSequencerLoopMotion"].wrapMode = WrapMode.Loop;
            }
            // Carries the hero's own idle clip into the new controller and loops it, so the idle
            // state matches the one before the swap.
            overrideAnimatorController["stub_idle"] = animClip;
            overrideAnimatorController["stub_idle"].wrapMode = WrapMode.Loop;
            animCtrlBuf = animator.runtimeAnimatorController;
            animator.runtimeAnimatorController = overrideAnimatorController;
            animator.Play("uSequencerMotion");
            // EndMotion and Loop are both set true here; what they do depends on the transitions
            // inside uanimCtrl.
            animator.SetBool("EndMotion", true);
            animator.SetBool("Loop", true);
        }

        IEnumerator ABLoadLoopClip(string s)
        {
            yield return ABLoader.Init();

            // A loop clip is looked up only when "start" appears after the name's first character;
            // e.g. "hero_start" loads "hero_loop", while "start_x" or "hero_win" load nothing.
            if (s.IndexOf("start") > 0)
            {
                var req = ABLoader.instance.LoadAsset(s.Replace("start", "loop"), false);
                yield return req;
                choiceLoopClip = req.GetAsset<AnimationClip>();
            }
        }

        private void InsertClip(string s)
        {
            uSequencerCtrl uCtrl = SingletonMonoBehaviour<uSequencerCtrl>.Instance;
            // Keeps entries whose id equals the id of the result at index starNum in
            // gachaResultData.dataList.
            choiceClips = uCtrl.animDataList.FindAll(bn => bn.id == SingletonMonoBehaviour<GachaGetSceneCtrl>.Instance.gachaResultData.dataList[SingletonMonoBehaviour<GachaGetSceneCtrl>.Instance.starNum].id);
            bool isChoiceClipExists = false;
            for (int count = 0; count < choiceClips.Count; count++)
            {
                if (choiceClips[count].animName == "stub_" + s)
                {
                    isChoiceClipExists = true;
                }
            }
            if (isChoiceClipExists)
            {
                // When several entries match, First takes the earliest one in list order.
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
            if (animator != null)
            {
                animator.runtimeAnimatorController = animCtrlBuf;
            }
        }
    }
}
