/*
 * Setup wires the close button and starts Load, which fetches the recruiting guilds and creates
 * one WantedChatItem per guild before opening the window. A failed request goes to
 * GuildTop.CheckApi, whose retry reruns Load, and the window stays unopened. Each join button
 * hands its guild to GuildTop.CreateRequestPopup, with the item's ChangeJoinButton to run once the
 * request is sent.
 */
using System.Collections;
using System.Collections.Generic;
using Assets.UI.Button;
using Realize.Net.Api;
using Realize.Net.Model;
using UnityEngine;

namespace Assets.Game.Guild
{
    /// <summary>
    /// The recruiting chat: one post per recruiting guild (/api/Guild/SearchRecruitingGuild). A member sees the
    /// own guild's post without a join button; the join button sends a join request.
    /// </summary>
    public class GuildChatListPopup : MonoBehaviour
    {
        [SerializeField] private WindowController windowCtrl = null;
        [SerializeField] private UIButton closeButton = null;
        [SerializeField] private Transform itemParent = null;
        [SerializeField] private WantedChatItem wantedChatItemPrefab = null;

        public void Setup(bool isGuildMember)
        {
            SingletonMonoBehaviour<UIButtonController>.Instance.SetupButton(closeButton, () =>
            {
                // The destroy is set as the close callback before closing starts, so the popup is
                // removed only after the window's close finishes.
                windowCtrl.EndCloseWindowCallBack = () => Destroy(gameObject);
                windowCtrl.StartCloseWindow();
            });
            StartCoroutine(Load(isGuildMember));
        }

        IEnumerator Load(bool isGuildMember)
        {
            var api = GuildApi.GuildSearchRecruitingGuild(new GuildSearchRecruitingGuildRequest());
            yield return api.WaitForDone();
            if (!GuildTop.CheckApi(api, () => StartCoroutine(Load(isGuildMember)))) yield break;
            // The own guild is looked up only for members; for others it stays null, so no post
            // counts as their own.
            var own = isGuildMember ? SingletonMonoBehaviour<GuildTop>.Instance.GetTGuild() : null;
            foreach (var tGuild in api.response.TGuilds ?? new List<TGuild>())
            {
                var item = Instantiate(wantedChatItemPrefab, itemParent);
                var data = new ChatData.ChatData { name = tGuild.Name, text = tGuild.Comment, datetime = tGuild.GuildCreateDate.GetValueOrDefault(), tGuild = tGuild };
                item.Init(data, own != null && own.Id == tGuild.Id);
                var guild = tGuild;
                item.otherBalloon.joinButton.onClick.AddListener(() => SingletonMonoBehaviour<GuildTop>.Instance.CreateRequestPopup(guild, item.ChangeJoinButton));
            }
            windowCtrl.StartOpenWindow();
        }
    }
}
