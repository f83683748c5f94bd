/*
 * Writes the current quest's title from the QuestController singleton into the assigned UI Text
 * when fired in play mode. Outside play mode the text is left unchanged.
 */
namespace JaltaVan
{
    using UnityEngine.UI;
    using Realize.Battle.Controller;

    [USequencerFriendlyName("ShowQuestName")]
    [USequencerEvent("Extension/Ui/Show Quest Name")]
    [USequencerEventHideDuration]
    public class USShowQuestName : USEventBase
    {
        public Text text;

        public override void FireEvent()
        {
            if (!UnityEngine.Application.isPlaying) { return; }

            QuestController questController = SingletonMonoBehaviour<QuestController>.Instance;
            text.text = questController.QuestTitle();
        }

        public override void ProcessEvent(float deltaTime)
        { }
    }
}
