/*
 * At runtime, makes the first object that timelineCtrl selects for the chosen target the owning
 * timeline's affected object, so later events on that timeline act on that character.
 */
namespace JaltaVan
{
    using UnityEngine;

    [USequencerFriendlyName("ChngeChara")]
    [USequencerEvent("Extension/Object/ChangeChara")]
    [USequencerEventHideDuration]
    public class USChangeChara : USEventBase
    {
        public TimelineCtrl.Target target;

        public override void FireEvent()
        {
            if (!Application.isPlaying)
            {
                return;
            }
            thisTimeline.AffectedObject = timelineCtrl.SelectTargets(target)[0].transform;
        }

        public override void ProcessEvent(float deltaTime)
        {}
    }
}
