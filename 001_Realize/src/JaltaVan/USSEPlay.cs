/*
 * Plays a gacha sound effect when fired in play mode. It looks up the clip for the chosen type in
 * GachaGetSceneCtrl.SEs and hands it to GachaSEPlay. Nothing happens without that scene
 * controller.
 */
namespace JaltaVan
{
    using System.Linq;
    using UnityEngine;

    [USequencerFriendlyName("SEPlay")]
    [USequencerEvent("Extension/Gacha/SEPlay")]
    [USequencerEventHideDuration]
    public class USSEPlay : USEventBase
    {

        public USSEData.SEType type;

        public override void FireEvent()
        {
            if (!Application.isPlaying)
            {
                return;
            }
            GachaGetSceneCtrl gachaG = SingletonMonoBehaviour<GachaGetSceneCtrl>.Instance;
            if (gachaG)
            {
                // StarFall plays only while starNum is below the number of gachaSets; with 3 sets
                // it plays for starNum 0 to 2. Every other type always plays.
                if ((gachaG.starNum < SingletonMonoBehaviour<GachaGetSceneCtrl>.Instance.gachaSets.Length && type == USSEData.SEType.StarFall) || type != USSEData.SEType.StarFall)
                {
                    gachaG.GachaSEPlay(gachaG.SEs.First(s => s.type == type).gachaSE);
                }
            }
        }

        public override void ProcessEvent(float deltaTime)
        { }

        void OnDestroy()
        { }
    }
}
