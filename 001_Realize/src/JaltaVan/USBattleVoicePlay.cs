/*
 * Plays one of the player character's battle voices when the event fires, chosen by the serialized
 * type. Nothing happens outside play mode or when no OwnCharacterControl singleton exists.
 * Per-frame processing is empty.
 */
namespace JaltaVan
{
    using UnityEngine;
    using Realize.Battle.Controller;

    [USequencerFriendlyName("BattleVoicePlay")]
    [USequencerEvent("Extension/Util/BattleVoicePlay")]
    [USequencerEventHideDuration]
    public class USBattleVoicePlay : USEventBase
    {
        /// <summary>
        /// Set in the inspector; None plays nothing because it falls through to the default case.
        /// </summary>
        [SerializeField]
        private USBattleVoiceType type;

        // ReSharper disable once MemberCanBePrivate.Global
        public enum USBattleVoiceType
        {
            None,
            Start,
            Win,
            QuestClear,
            QuestFail,
        }

        public override void FireEvent()
        {
            if (!Application.isPlaying) { return; }

            OwnCharacterControl ownCharacterControl;
            // Without a live instance the event returns quietly rather than failing.
            if ((ownCharacterControl = SingletonMonoBehaviour<OwnCharacterControl>.Instance) == null) { return; }

            switch (type)
            {
            case USBattleVoiceType.Win:
                ownCharacterControl.PlayWinVoice();
                break;
            case USBattleVoiceType.Start:
                ownCharacterControl.PlayStartVoice();
                break;
            case USBattleVoiceType.QuestClear:
                ownCharacterControl.PlayQuestClearVoice();
                break;
            case USBattleVoiceType.QuestFail:
                ownCharacterControl.PlayQuestFailVoice();
                break;
            default:
                break;
            }
        }

        public override void ProcessEvent(float deltaTime)
        { }

        void OnDestroy()
        {}
    }
}
