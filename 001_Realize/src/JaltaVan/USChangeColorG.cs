/*
 * Records the affected object's renderer colour when fired and writes it back when the event stops
 * or is undone. In the editor outside play mode it goes through sharedMaterial, avoiding the
 * material instance that Renderer.material creates. In play mode it uses the per-renderer
 * material.
 */
namespace JaltaVan
{
    using UnityEngine;

    [USequencerFriendlyName("Change Color")]
    [USequencerEvent("Extension/Render/Change Objects Color")]
    [USequencerEventHideDuration]
    public class USChangeColorG : USEventBase
    {
        Color previousColor;
        GachaSequencer gachaS;
        public int minusRareId;
        public int objectId;

        public override void FireEvent()
        {
            if (!AffectedObject)
            {
                return;
            }
            gachaS = SingletonMonoBehaviour<GachaSequencer>.Instance;

            if (!Application.isPlaying && Application.isEditor)
            {
                previousColor = AffectedObject.GetComponent<Renderer>().sharedMaterial.color;
            }
            else
            {
                previousColor = AffectedObject.GetComponent<Renderer>().material.color;

            } 
        }

        public override void ProcessEvent(float deltaTime)
        {}

        /// <summary>
        /// Stopping restores through the same path as undo, so a stopped sequence leaves the
        /// recorded colour on the renderer.
        /// </summary>
        public override void StopEvent()
        {
            UndoEvent();
        }

        public override void UndoEvent()
        {
            if (!AffectedObject)
            {
                return;
            }
            if (!Application.isPlaying && Application.isEditor)
            {
                AffectedObject.GetComponent<Renderer>().sharedMaterial.color = previousColor;
            }
            else
            {
                AffectedObject.GetComponent<Renderer>().material.color = previousColor;

            }
        }
    }
}
