/*
 * Spawns a pooled effect attached to a timeline target when fired in play mode, then cleans it up.
 * A coroutine creates an EffectPool under the first selected target and loads the named effect
 * effectCount times. After waiting for the pool to be ready, it applies the local offset and
 * rotation and emits the effect effectCount times. It then destroys inactive children each frame
 * until none remain, and finally destroys the pool itself.
 */
namespace JaltaVan
{
    using System.Collections;
    using System.Collections.Generic;
    using UnityEngine;
    using Realize.Effect;

    [USequencerFriendlyName("EffectPlay")]
    [USequencerEvent("Extension/Effect/Effect Play")]
    [USequencerEventHideDuration]
    public class USEffectPlay : USEventBase
    {
        public string effectName = "ef_example_hit";
        public int effectCount = 1;
        public Vector3 effectPosition = new Vector3(0, 0, 0);
        public Vector3 effectRotation = new Vector3(0, 0, 0);
        private EffectPool pool;
        public TimelineCtrl.Target target;

        public override void FireEvent()
        {
            if (!Application.isPlaying)
            {
                return;
            }
            StartCoroutine(PlayEffect());
        }

        public override void ProcessEvent(float deltaTime)
        { }

        IEnumerator PlayEffect()
        {
            pool = EffectPool.Create("USPool.");
            pool.transform.parent = timelineCtrl.SelectTargets(target)[0].gameObject.transform;
            // Zeroed before loading so the pool sits at the target's origin; the configured offset
            // and rotation are applied only once loading has finished.
            pool.transform.localPosition = new Vector3(0, 0, 0);
            pool.Load(effectName, effectCount);

            yield return new WaitUntil(() => pool.isReady);
            pool.transform.localPosition = effectPosition;
            pool.transform.localRotation = Quaternion.Euler(effectRotation);

            for (int i = 0; i < effectCount; i++)
            {
                pool.Emit(effectName);
            }

            // The loop ends only after every child has gone inactive and been destroyed, checked
            // once per frame at end of frame.
            while (pool.transform.childCount > 0)
            {
                foreach (Transform child in pool.transform)
                {
                    if (child.gameObject.activeSelf == false)
                    {
                        Destroy(child.gameObject);
                    }
                }
                yield return new WaitForEndOfFrame();
            }
            Destroy(pool.gameObject);
        }

        void OnDestroy()
        {
            StopCoroutine(PlayEffect());
        }
    }
}
