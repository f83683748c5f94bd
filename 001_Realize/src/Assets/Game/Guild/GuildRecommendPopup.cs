/*
 * Shows a popup that recommends one guild and offers to join it. Init builds a single
 * GuildRecommendItem card, picks the subtitle, binds the join and cancel buttons, then plays the
 * open animation. The subtitle switches to a master fixed wording when the guild badge mission is
 * listed for the player but not yet achieved. Joining goes through GuildTop with CloseWindow as a
 * callback, and closing destroys the popup after its animation.
 */
using UnityEngine;
using UnityEngine.UI;
using Assets.UI.Button;
using Assets.UI.MoveScene;
using Assets.Game.Common;
using Assets.API.User;
using Realize.Net.Api;
using Realize.Net.Model;
using Realize.Net.Master;
using Realize.Api.Models.Enums;

namespace Assets.Game.Guild
{
    public class GuildRecommendPopup : MonoBehaviour
    {
        #region ...

        /// <summary>
        /// Default subtitle, written with Unity rich-text color markup; it is used unless the badge
        /// mission wording replaces it.
        /// </summary>
        private const string MSG_MISSION_CLEAR = "ギルドに所属して<color=#FFE68A>お得な効果</color>！";
        #endregion
        #region inspecter

        [SerializeField] private WindowController windowCtrl = null;
        [SerializeField] private UIButton execButton = null;
        [SerializeField] private UIButton cancelButton = null;
        [SerializeField] private Text subText = null;

        [SerializeField] private GameObject guildRecommendListItemPrefab = null;
        [SerializeField] private Transform itemParent = null;
        [SerializeField] private Transform windowScaleRoot;
        [SerializeField] private CanvasGroup[] windowAlphaRoot;

        #endregion

        #region publics

        public void Init(GuildSearchRecommendedGuildResponse response)
        {
            // Hidden at zero scale and alpha until WindowController animates the window open.
            windowScaleRoot.localScale = Vector3.zero;
            for (int i = 0; i < windowAlphaRoot.Length; ++i)
            {
                windowAlphaRoot[i].alpha = 0;
            }

            var item = InitGuildInfo(response);

            // The master parameter is cast to int, dropping any fraction; a value of 0 or less
            // skips the mission check entirely.
            var guildMissionId = (int)SingletonMonoBehaviour<MasterDataCache>.Instance.GetMGameParameterValue(GameParameterType.HomeGuildBadgeMissionId);
            subText.text = MSG_MISSION_CLEAR;
            //ミッションが１件でもあったら処理対象
            if (guildMissionId > 0)
            {
                // Null mission ids count as 0 in both lookups. With id 5, a 5 in Missions and none
                // in MissionsIsAchieved selects the fixed wording, while a 5 in both keeps the
                // default text.
                bool missionIsNull = response.Info.Missions.Find(x => (x.MMissionId ?? 0) == guildMissionId) == null;
                bool isAchieved = response.Info.MissionsIsAchieved.Find(x => (x.MMissionId ?? 0) == guildMissionId) != null;

                // guildMissionId がミッション一覧に存在し、まだクリアしていない場合
                if (!missionIsNull && !isAchieved)
                {
                    var mFixedWordings = SingletonMonoBehaviour<MasterDataCache>.Instance
                        .Get<MFixedWordings>((int)eFixedWordings.GuildBadgeMissionComplConf);
                    // If the wording row is missing, the default subtitle stays.
                    if (mFixedWordings != null)
                    {
                        subText.text = mFixedWordings.FixedString;
                    }
                }
            }

            // The guild is captured from the response, so the join always targets the guild shown
            // on the card.
            SingletonMonoBehaviour<UIButtonController>.Instance.SetupButton(execButton,() =>
            {
                ClickExecButton(response.TGuild);
            });

            SingletonMonoBehaviour<UIButtonController>.Instance.SetupButton(cancelButton, CloseWindow);

            // Once the window has opened, the card's detail button is switched off, so inside this
            // popup the card only displays information.
            windowCtrl.EndOpenWindowCallBack = () =>
            {
                item.SetButtonEnable(false);
            };
            windowCtrl.StartOpenWindow();
        }
        #endregion

        #region privates
        private GuildRecommendItem InitGuildInfo(GuildSearchRecommendedGuildResponse response)
        {
            var obj = Instantiate(guildRecommendListItemPrefab);
            obj.transform.SetParent(itemParent);
            obj.transform.localScale = Vector3.one;
            obj.transform.localPosition = Vector3.zero;

            var recommendItem = obj.GetComponent<GuildRecommendItem>();
            recommendItem.Init(response);
            return recommendItem;
        }

        private void ClickExecButton(TGuild tGuild)
        {
            // CloseWindow is handed to GuildJoin as a callback, so a join closes the popup through
            // GuildTop rather than directly from here.
            SingletonMonoBehaviour<GuildTop>.Instance.GuildJoin(tGuild, string.Empty, null, CloseWindow);
        }

        private void CloseWindow()
        {
            // The destroy callback is set just before closing, so the object is removed only after
            // the close animation ends; cancel and join both use this path.
            windowCtrl.EndCloseWindowCallBack = () =>
            {
                Destroy(gameObject);
            };
            windowCtrl.StartCloseWindow();
        }

        #endregion
    }
}
