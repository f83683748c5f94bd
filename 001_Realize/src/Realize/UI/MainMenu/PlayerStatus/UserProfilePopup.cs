/*
 * Shows another player's profile: Setup wires the close button and starts the request for the
 * given public id, and the window opens only after the name, level, rank and comment are filled
 * in.
 */
using System.Collections;
using Assets.UI.Button;
using Realize.Net.Api;
using Realize.Net.Model;
using UnityEngine;
using UnityEngine.UI;

namespace Realize.UI.MainMenu.PlayerStatus
{
    /// <summary>
    /// Another player's profile (/api/User/OtherPlayerStatus): name, level, arena rank and comment.
    /// </summary>
    public class UserProfilePopup : MonoBehaviour
    {
        [SerializeField] private WindowController windowCtrl = null;
        [SerializeField] private UIButton closeButton = null;
        [SerializeField] private Text nameText = null;
        [SerializeField] private Text levelText = null;
        [SerializeField] private Text rankText = null;
        [SerializeField] private Text commentText = null;

        public void Setup(string publicId)
        {
            SingletonMonoBehaviour<UIButtonController>.Instance.SetupButton(closeButton, () =>
            {
                // Closing animates first and then destroys the whole popup, so each popup serves
                // one Setup.
                windowCtrl.EndCloseWindowCallBack = () => Destroy(gameObject);
                windowCtrl.StartCloseWindow();
            });
            StartCoroutine(Load(publicId));
        }

        IEnumerator Load(string publicId)
        {
            var api = UserApi.UserOtherPlayerStatus(new UserOtherPlayerStatusRequest { PublicId = publicId });
            yield return api.WaitForDone();
            // The callback handed to CheckApi starts this same load again; when the check fails,
            // this run stops and the window stays closed.
            if (!Assets.Game.Guild.GuildTop.CheckApi(api, () => StartCoroutine(Load(publicId)))) yield break;
            var info = api.response.TPublicInfo;
            nameText.text = info.Name;
            // A missing level or rank shows as 0.
            levelText.text = info.Level.GetValueOrDefault().ToString();
            rankText.text = info.Rank.GetValueOrDefault().ToString();
            commentText.text = info.Comment;
            windowCtrl.StartOpenWindow();
        }
    }
}
