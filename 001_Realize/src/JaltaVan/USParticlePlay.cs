/*
 * When fired in play mode, caches the GachaSequencer singleton and starts one of two coroutines,
 * chosen by icon. Each coroutine waits for ABLoader.Init to finish.
 */
namespace JaltaVan
{
    using System.Collections;
    using System.Collections.Generic;
    using UnityEngine;
    using Realize.Effect;

    [USequencerFriendlyName("EffectPlay")]
    [USequencerEvent("Extension/Effect/Not Target Particle Play")]
    [USequencerEventHideDuration]
    public class USParticlePlay : USEventBase
    {
        public string[] effectName;
        public int effectCount = 1;
        public Vector3 effectPosition = new Vector3(0, 0, 0);
        public Vector3 effectRotation = new Vector3(0, 0, 0);
        EffectPool pool;
        GachaSequencer gSequencer;
        public bool icon;

        public override void FireEvent()
        {
            if (!Application.isPlaying)
            {
                return;
            }
            gSequencer = SingletonMonoBehaviour<GachaSequencer>.Instance;

            // icon false runs PlayEffect, true runs PlayEffectIcon.
            if (!icon)
            {
                StartCoroutine(PlayEffect());
            }
            else
            {
                StartCoroutine(PlayEffectIcon());
            }
        }

        public override void ProcessEvent(float deltaTime)
        { }

        IEnumerator PlayEffect()
        {
            // Yielding the loader's initialisation makes the coroutine wait across frames until
            // the asset bundle loader is ready.
            yield return AssetBundles.ABLoader.Init();
        }

        IEnumerator PlayEffectIcon()
        {
            yield return AssetBundles.ABLoader.Init();
        }
    }
}
