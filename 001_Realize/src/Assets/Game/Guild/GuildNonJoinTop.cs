/*
 * Drives the guild screen for a player who is not in a guild, switching between idle, search,
 * create and chat modes. Init prepares the search panel hidden and binds the four buttons. Each
 * click sets the mode and calls ChangeModeView, which shows or hides the search panel and the make
 * and search buttons. Create and chat open separate popups and put the mode straight back to none,
 * so search is the only mode that lasts. The back button either leaves search or, when idle, moves
 * to MyroomScene.
 */
using UnityEngine;
using UnityEngine.UI;
using Assets.UI.Button;
using System.Collections.Generic;
using Assets.Game.Common;
using Assets.UI.MoveScene;
using Realize.Net.Api;
using Realize.Net.Model;
using Realize.Net.Master;
using Assets.UI.Dialog;
using Assets.API.User;
using Realize.Api.Models.Enums;

namespace Assets.Game.Guild
{
    public class GuildNonJoinTop : MonoBehaviour
    {
        public enum MODE
        {
            MODE_NONE,
            MODE_SEARCH,
            MODE_MAKE,
            MODE_CHAT,
        }

        #region inspecter

        [SerializeField] private UIButtonSwitch makeButton = null;
        [SerializeField] private UIButtonSwitch searchButton = null;
        [SerializeField] private UIButtonSwitch chatButton = null;
        [SerializeField] private UIButtonSwitch backButton = null;

        [SerializeField] private GameObject guildMakePopup = null;
        [SerializeField] private GameObject chatPrefab = null;
        [SerializeField] private GameObject recommendPrefab = null;

        [SerializeField] private GuildSearch guildSearch = null;

        #endregion

        #region publics

        /// <summary>
        /// Must run before the buttons respond; the search panel is set up once here and starts
        /// hidden.
        /// </summary>
        public void Init()
        {
            mode = MODE.MODE_NONE;

            guildSearch.Setup();
            guildSearch.gameObject.SetActive(false);

            SingletonMonoBehaviour<UIButtonController>.Instance.SetupButton(makeButton, ClickMakeButton);
            SingletonMonoBehaviour<UIButtonController>.Instance.SetupButton(searchButton, ClickSerachButton);
            SingletonMonoBehaviour<UIButtonController>.Instance.SetupButton(chatButton, ClickChatButton);
            SingletonMonoBehaviour<UIButtonController>.Instance.SetupButton(backButton, ClickBackButton);
        }

        private void ClickMakeButton()
        {
            //ギルドの作成を可能とするアリーナランクを取得
            int requiredRank = Mathf.FloorToInt(SingletonMonoBehaviour<MasterDataCache>.Instance.GetMGameParameterValue(GameParameterType.GuildCreateArenaRank));
            //自身のアリーナランク
            int ownRank = SingletonMonoBehaviour<ApiUser>.Instance.GetRank().GetValueOrDefault();

            // The master game parameter is floored to an integer, and a missing own rank counts as
            // 0. With a parameter of 10.0, own rank 9 opens the rank dialog, while rank 10 or more
            // opens the create popup.
            if (ownRank >= requiredRank)
            {
                GameObject obj = Instantiate(guildMakePopup);
                obj.GetComponent<GuildMakePopup>().Setup();
                // Setting MAKE and calling ChangeModeView restores the normal buttons and then
                // resets the mode to NONE.
                mode = MODE.MODE_MAKE;
                ChangeModeView();
            }
            else
            {
                SingletonMonoBehaviour<DialogControler>.Instance.OpenDialog(GuildStringConstants.POPUP_GUILD_LESS_ARENA_RANK_TITLE, GuildStringConstants.POPUP_GUILD_LESS_ARENA_RANK_MSG);
            }
        }

        /// <summary>
        /// Pressing search again while searching returns to idle, which hides the panel and clears
        /// the results.
        /// </summary>
        private void ClickSerachButton()
        {
            if (mode == MODE.MODE_SEARCH)
            {
                mode = MODE.MODE_NONE;
            }
            else
            {
                mode = MODE.MODE_SEARCH;
            }
            ChangeModeView();
        }

        private void ClickChatButton()
        {
            // ChangeModeView resets CHAT to NONE before the chat popup is even created.
            mode = MODE.MODE_CHAT;
            ChangeModeView();

            var obj = Instantiate(chatPrefab);
            obj.GetComponent<GuildChatListPopup>().Setup(false);//無所属用
        }

        /// <summary>
        /// MAKE and CHAT never stay set after ChangeModeView, so back either closes the search
        /// panel or leaves for MyroomScene.
        /// </summary>
        private void ClickBackButton()
        {
            //モードによって遷移先を変える
            switch (mode)
            {
                case MODE.MODE_NONE:  //なんでもない時はマイルームへ戻る
                default:
                    SingletonMonoBehaviour<ChangeNextScene>.Instance.ChangeNext("MyroomScene");
                    break;
                case MODE.MODE_SEARCH:
                case MODE.MODE_MAKE:
                case MODE.MODE_CHAT:
                    mode = MODE.MODE_NONE;
                    ChangeModeView();
                    break;
            }
        }

        /// <summary>
        /// Creates the recommendation popup only when the response carries a guild; otherwise
        /// nothing is shown.
        /// </summary>
        public void MakeRecommendPopup(GuildSearchRecommendedGuildResponse response)
        {
            if (response.TGuild == null)
            {
                return;
            }

            var obj = Instantiate(recommendPrefab);
            var win = obj.GetComponent<GuildRecommendPopup>();
            win.Init(response);
        }

        /// <summary>
        /// Reports a change in join state to a listener; MakeGuildProc invokes it with true when a
        /// handler is assigned.
        /// </summary>
        public delegate void OnChangeGuildJoin(bool isJoin);
        public OnChangeGuildJoin onChangeGuildJoin = null;

        #endregion

        #region privates

        private MODE mode = MODE.MODE_NONE;
        /// <summary>
        /// NONE and CHAT clear the search results, while MAKE leaves them. MAKE and CHAT also reset
        /// the mode to NONE after updating the view, so a later back press leaves for MyroomScene.
        /// </summary>
        private void ChangeModeView()
        {
            switch (mode)
            {
                case MODE.MODE_NONE:
                default:
                    guildSearch.gameObject.SetActive(false);
                    searchButton.gameObject.SetActive(true);
                    makeButton.gameObject.SetActive(true);
                    guildSearch.ResetResult();
                    break;
                case MODE.MODE_SEARCH:
                    guildSearch.gameObject.SetActive(true);
                    searchButton.gameObject.SetActive(false);
                    makeButton.gameObject.SetActive(false);
                    break;
                case MODE.MODE_MAKE:
                    guildSearch.gameObject.SetActive(false);
                    searchButton.gameObject.SetActive(true);
                    makeButton.gameObject.SetActive(true);
                    mode = MODE.MODE_NONE;
                    break;
                case MODE.MODE_CHAT:
                    guildSearch.gameObject.SetActive(false);
                    searchButton.gameObject.SetActive(true);
                    makeButton.gameObject.SetActive(true);
                    guildSearch.ResetResult();
                    mode = MODE.MODE_NONE;
                    break;
            }
        }

        private void MakeGuildProc()
        {
            if (onChangeGuildJoin != null)
            {
                onChangeGuildJoin(true);
            }
        }

        #endregion
    }
}
