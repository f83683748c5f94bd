/*
 * Drives the in-battle pause menu. Start wires the retry, retire and option buttons, each playing
 * a confirm sound first, and disables retry and retire while the tutorial flow exists. PauseOpen
 * freezes the quest and shows the condition HUD, PauseClose resumes time and reapplies battle
 * options, and retry and retire both run through the continue-retire control, which gets
 * PauseClose as its other callback. The menu also opens by itself when the application goes to the
 * background.
 */
using UnityEngine.Events;
using UnityEngine;
using UnityEngine.UI;
using Realize.Battle.Model;

namespace Realize.Battle.Controller
{
    public class QuestPauseControlHUD : MonoBehaviour
    {
        [SerializeField]
        QuestConditionHUD questConditionHUD;

        [SerializeField]
        Button buttonRetry;

        [SerializeField]
        Button buttonRetire;
        
        [SerializeField]
        Button buttonOption;

        [SerializeField]
        GameObject optionMenuPrefab;

        [SerializeField]
        GameObject[] conditionUiObjects = new GameObject[] { };

        QuestContinueRetireControl continueRetireCtrl
        {
            get
            {
                return QuestController.Instance.continueRetireControl;
            }
        }

        LevelMap currentLevelMap
        {
            get
            {
                // Null when no battle setup instance exists, which makes PauseOpen skip the
                // per-map button and condition visibility.
                return BattleSetup.instance != null ? BattleSetup.instance.currLevelMap : null;
            }
        }

        // Use this for initialization
        void Start()
        {
            buttonRetry.onClick.AddListener(() =>
            {
                Sound.SoundAssetManager.Play("se_system_fix", true);
                OnRetry();
            });

            buttonRetire.onClick.AddListener(() =>
            {
                Sound.SoundAssetManager.Play("se_system_fix", true);
                OnRetire();
            });

            buttonOption.onClick.AddListener(() =>
            {
                Sound.SoundAssetManager.Play("se_system_fix", true);
                OnOption();
            });

            // PauseOpen sets these same buttons from the level map, so when a map is present it
            // decides their state while the menu is open.
            var tutorialFlow = Assets.Game.Tutorial.TutorialStartupFlow.Instance;
            if (tutorialFlow != null)
            {
                buttonRetry.interactable = false;
                buttonRetire.interactable = false;

            }

        }


        /// <summary>
        /// Reacts only to the move into the background, and not while a continue or retire flow
        /// runs, a dialog is showing, or the battle model disallows pausing.
        /// </summary>
        void OnApplicationPause(bool pauseStatus)
        {
            if (!pauseStatus)
            {
                return;
            }
            // 裏に回ったらポーズメニューを開く

            if (continueRetireCtrl.isWorking)
            {
                return;
            }
            if (Assets.UI.Dialog.DialogControler.Instance != null && Assets.UI.Dialog.DialogControler.Instance.isShowDialog)
            {
                return;
            }

            if(!LocalBattle.Instance.model.IsPauseAllowed)
            {
                return;
            }

            PauseOpen();
        }

        void OnRetry()
        {
       		continueRetireCtrl.StartRetryFlow (OnExecRetry, PauseClose);
        }

        void OnRetire()
        {
            continueRetireCtrl.StartRetireFlow(OnExecRetire, PauseClose);
        }

        void OnOption()
        {
                   
            var optionMenu = Instantiate<GameObject>(optionMenuPrefab);
            var popup = optionMenu.GetComponent<Assets.Game.Common.Option.OptionPopup>();

            popup.Setup();
            return;
        }

        /// <summary>
        /// Resets the battle's started flag, then resumes time, and only then asks the quest
        /// controller to restart.
        /// </summary>
        void OnExecRetry()
        {
            LocalBattle.Instance.ResetStartedFlg();
            PauseClose();
            QuestController.Instance.RetryQuest();
        }
	
        void OnExecRetire() {
            PauseClose();
            QuestController.Instance.GameFail();
        }

        public void PauseOpen()
        {
            // Ignored unless the battle is playing, so nothing is frozen outside active play.
            if (!LocalBattle.Instance.IsPlaying())
            {
                return;
            }

            Debug.Log("Open Your Pose Menu");
            if (currentLevelMap != null)
            {
                var showing = currentLevelMap.ShowPauseMissionAndRetireButtons();
                buttonRetry.interactable = showing;
                buttonRetire.interactable = showing;
                foreach (var obj in conditionUiObjects)
                {
                    obj.SetActive(showing);
                }

            }
            

            questConditionHUD.PauseOpen();

            // Freezing comes last, after the map-driven visibility and the condition HUD are set
            // up.
            QuestController.Instance.TheWorld();
        }

        public void PauseClose()
        {
            Debug.Log("Close Your Pose Menu");
            questConditionHUD.PauseClose();

            QuestController.Instance.ThenTheTimeStartsMoving();
            ApplyBattleOptions();
        }

        private void ApplyBattleOptions()
        {
            LocalBattle.Instance.ApplyBattleOption(false);
        }
    }
}
