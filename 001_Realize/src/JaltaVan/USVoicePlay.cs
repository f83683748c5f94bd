/*
 * Plays an observer voice from the gacha scene's SE table when fired in play mode, running
 * SoundManager.PlayVoice as a coroutine on this component. ObserverBow plays its own entry. Any
 * other type is replaced by ObserverPreyJackpot or ObserverPreyWin depending on maxRare, so the
 * configured type matters only for ObserverBow.
 */
namespace JaltaVan
{
    using System.Linq;
    using UnityEngine;
    using Realize.Sound;

    [USequencerFriendlyName("VoicePlay")]
    [USequencerEvent("Extension/Gacha/VoicePlay")]
    [USequencerEventHideDuration]
    public class USVoicePlay : USEventBase
    {

        public USSEData.SEType type;

        public override void FireEvent()
        {
            if (!Application.isPlaying)
            {
                return;
            }
            GachaGetSceneCtrl gachaG = SingletonMonoBehaviour<GachaGetSceneCtrl>.Instance;
            if (gachaG != null)
            {
                if (type == USSEData.SEType.ObserverBow)
                {
                    StartCoroutine(SoundManager.PlayVoice(gachaG.SEs.First(s => s.type == type).gachaVoice));
                }
                else
                {
                    // E.g. maxRare 4 picks the jackpot voice, while maxRare 3 or lower picks the
                    // win voice.
                    if (SingletonMonoBehaviour<GachaGetSceneCtrl>.Instance.maxRare > 3)
                    {
                        StartCoroutine(SoundManager.PlayVoice(gachaG.SEs.First(s => s.type == USSEData.SEType.ObserverPreyJackpot).gachaVoice));
                    }
                    else
                    {
                        StartCoroutine(SoundManager.PlayVoice(gachaG.SEs.First(s => s.type == USSEData.SEType.ObserverPreyWin).gachaVoice));
                    }
                }
            }
        }

        public override void ProcessEvent(float deltaTime)
        { }

        void OnDestroy()
        { }
    }
}
