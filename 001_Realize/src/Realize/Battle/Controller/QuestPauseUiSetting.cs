/*
 * Hooks the battle UI's pause button to open the quest pause menu, doing nothing when the pause
 * HUD or the pause button object is unassigned.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Realize.Battle.Controller
{
    /// <summary>
    /// バトルポーズボタン押下時の挙動をセットアップする。
    /// </summary>
    public class QuestPauseUiSetting : MonoBehaviour
    {
        public QuestPauseControlHUD pauseControlHud;
        public BattleUI battleUI;

        // Use this for initialization
        void Start()
        {
            if (this.pauseControlHud == null
                || this.battleUI.pauseButton == null)
            {
                return;
            }

            // A pause button object without a Button component is left unwired.
            var pauseButton = this.battleUI.pauseButton.GetComponent<Button>();

            if (pauseButton != null)
            {
                pauseButton.onClick.AddListener(this.pauseControlHud.PauseOpen);
            }
        }
    }
}
