namespace JaltaVan
{
    using UnityEngine;

    [USequencerFriendlyName("ChngeUi")]
    [USequencerEvent("Extension/Object/ChangeUi")]
    [USequencerEventHideDuration]
    public class USChangeUI : USEventBase
    {
        public GameObject changeUi;

        public override void FireEvent()
        {
            if (!Application.isPlaying)
            {
                return;
            }

            // Destroy takes effect at frame end, so the old object's position can still be
            // read for the spawn point below.
            Destroy(thisTimeline.AffectedObject.gameObject);
            GameObject c = Object.Instantiate(changeUi, thisTimeline.AffectedObject.position, Quaternion.identity);
            thisTimeline.AffectedObject = c.transform;
            thisTimeline.AffectedObject.SetParent(transform);
        }

        public override void ProcessEvent(float deltaTime)
        {}
    }
}
