using System;
using System.Collections;
using System.Linq;
using Assets.UI.Dialog;
using Assets.UI.MoveScene;
using Realize.Net.Api;
using Realize.Net.Model;
using UnityEngine;

namespace Assets.Game.Guild
{
    /// <summary>
    /// The guild scene's controller: loads the player's guild (/api/Guild/Info) and shows the member view and the
    /// guild room, or the top for a player without a guild. Holds the guild for the other guild screens.
    /// </summary>
    public class GuildTop : SingletonMonoBehaviour<GuildTop>
    {
        [SerializeField] private GuildNonJoinTop guildNonJoinTop = null;
        [SerializeField] private GuildMember guildMember = null;

        private TGuild tGuild;

        IEnumerator Start()
        {
            var api = GuildApi.GuildInfo(new GuildInfoRequest());
            yield return api.WaitForDone();
            if (!CheckApi(api, () => StartCoroutine(Start()))) yield break;

            tGuild = api.response.TGuild;
            guildNonJoinTop.gameObject.SetActive(tGuild == null);
            guildMember.gameObject.SetActive(tGuild != null);
            if (tGuild == null)
            {
                guildNonJoinTop.Init();
                var recommend = GuildApi.GuildSearchRecommendedGuild(new GuildSearchRecommendedGuildRequest());
                yield return recommend.WaitForDone();
                // A missing recommendation leaves the top as it is.
                if (!recommend.IsError) guildNonJoinTop.MakeRecommendPopup(recommend.response);
                yield break;
            }
            GameObject.Find("GuildBasicData").GetComponent<GuildBasicData>().Setup(tGuild);
            guildMember.Setup(tGuild.TGuildMembers);
            guildMember.SetMemberText(tGuild.TGuildMembers.Count, tGuild.Level);
            SingletonMonoBehaviour<GuildHero>.Instance.LoadMyGuildData(tGuild);
            CheckChatGateRetry();
        }

        public TGuild GetTGuild()
        {
            return tGuild;
        }

        public void SetTGuild(TGuild tGuild)
        {
            this.tGuild = tGuild;
        }

        public bool isGuildJoin()
        {
            return tGuild != null;
        }

        /// <summary>The members' average level, rounded down (0 without members).</summary>
        public int GetTGuildMemberAverageLv(TGuild guild)
        {
            var levels = guild.TGuildMembers.Where(x => x.TPublicInfo != null).Select(x => x.TPublicInfo.Level.GetValueOrDefault()).ToList();
            return levels.Count == 0 ? 0 : levels.Sum() / levels.Count;
        }

        /// <summary>
        /// The text of the guild's facility effects. The guild's row (TGuild) carries no facilities, so it
        /// reads as none.
        /// </summary>
        public string GetFacilityEffect(TGuild guild)
        {
            return "なし";
        }

        /// <summary>
        /// Asks the chat gate for the guild's room and (re)connects the guild room; a failure offers a retry.
        /// </summary>
        public void CheckChatGateRetry()
        {
            StartCoroutine(ChatGateProc());
        }

        IEnumerator ChatGateProc()
        {
            var api = ChatApi.ChatGate(new ChatGateRequest());
            yield return api.WaitForDone();
            if (api.IsConnectionError || api.IsError)
            {
                SingletonMonoBehaviour<DialogControler>.Instance.OpenDialog(GuildStringConstants.POPUP_CHAT_GATE_TITLE, GuildStringConstants.POPUP_CHAT_GATE_FAILED, null,
                    o => CheckChatGateRetry(), o => SingletonMonoBehaviour<UIControler>.Instance.ChangeNextSceneTitle());
                yield break;
            }
            var connect = SingletonMonoBehaviour<GuildConnect>.Instance;
            connect.onPhotonFailedToConnectCallback = PhotonFailed;
            connect.onPhotonConnectionFailCallback = PhotonFailed;
            connect.SetGateResponse(api.response);
            connect.Setup();
        }

        void PhotonFailed()
        {
            SingletonMonoBehaviour<DialogControler>.Instance.OpenDialog(GuildStringConstants.POPUP_GUILD_TITLE, GuildStringConstants.POPUP_GUILD_PHOTON_FAILED_MSG, null,
                o => SingletonMonoBehaviour<ChangeNextScene>.Instance.ChangeNext("MyroomScene"));
        }

        /// <summary>Confirms a join request to the guild, then sends it; onRequested runs once it is sent.</summary>
        public void CreateRequestPopup(TGuild guild, Action onRequested)
        {
            SingletonMonoBehaviour<DialogControler>.Instance.OpenDialog(GuildStringConstants.POPUP_INVITE_TITLE, GuildStringConstants.POPUP_INVITE_MSG, null,
                o => GuildJoin(guild, string.Empty, onRequested, null),
                o => SingletonMonoBehaviour<GuildHero>.Instance.SetHeroTapAccept(true));
        }

        /// <summary>
        /// /api/Guild/JoinAdd. A guild with manual approval gets a request (then onRequested); any other guild is
        /// joined and the guild scene reloads. onEnd runs when the result dialog is closed.
        /// </summary>
        public void GuildJoin(TGuild guild, string comment, Action onRequested, Action onEnd)
        {
            StartCoroutine(GuildJoinProc(guild, comment, onRequested, onEnd));
        }

        IEnumerator GuildJoinProc(TGuild guild, string comment, Action onRequested, Action onEnd)
        {
            var api = GuildApi.GuildJoinAdd(new GuildJoinAddRequest { TGuildId = guild.Id, Comment = comment });
            yield return api.WaitForDone();
            if (!CheckApi(api, () => GuildJoin(guild, comment, onRequested, onEnd))) yield break;

            bool request = guild.IsManualApproval.GetValueOrDefault();
            SingletonMonoBehaviour<DialogControler>.Instance.OpenDialog(
                request ? GuildStringConstants.POPUP_GUILD_JOIN_REQUEST_TITLE : GuildStringConstants.POPUP_GUILD_JOIN_TITLE,
                request ? GuildStringConstants.POPUP_GUILD_JOIN_REQUEST_DETAIL_SUCCESS : GuildStringConstants.POPUP_GUILD_JOIN_DETAIL_SUCCESS, null, o =>
                {
                    if (request && onRequested != null) onRequested();
                    if (onEnd != null) onEnd();
                    if (!request) SingletonMonoBehaviour<ChangeNextScene>.Instance.ChangeNext("GuildScene");
                });
        }

        /// <summary>True when the answer is good; a connection error offers retry or title, a game error its dialog.</summary>
        public static bool CheckApi(ApiRequest api, Action retry)
        {
            if (api.IsConnectionError)
            {
                SingletonMonoBehaviour<DialogControler>.Instance.OpenErrorDialog(24, null, o => retry(),
                    o => SingletonMonoBehaviour<UIControler>.Instance.ChangeNextSceneTitle());
                return false;
            }
            if (api.IsError)
            {
                SingletonMonoBehaviour<UIControler>.Instance.OpenGameError(api);
                return false;
            }
            return true;
        }
    }
}
