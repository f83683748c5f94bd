/*
 * When fired in play mode, passes stateNum to GachaGetSceneCtrl.StarOfTheObserverAnimateState and
 * does nothing if that scene controller is absent. Which animation a number selects is decided by
 * that controller.
 */
namespace JaltaVan
{
    using UnityEngine;
    using Realize.Sound;

    [USequencerFriendlyName("GachaCharaAnimPlay")]
    [USequencerEvent("Extension/Gacha/GachaCharaAnimPlay")]
    [USequencerEventHideDuration]
    public class USStarObserverAnim : USEventBase
    {
        GachaGetSceneCtrl gachaCtrl;

        public int stateNum;
        public override void FireEvent()
        {
            if (!Application.isPlaying)
            {
                return;
            }
            gachaCtrl = SingletonMonoBehaviour<GachaGetSceneCtrl>.Instance;
            if (gachaCtrl)
            {
                gachaCtrl.StarOfTheObserverAnimateState(stateNum);
            }
        }

        public override void ProcessEvent(float deltaTime)
        { }

        void OnDestroy()
        { }
    }
}
