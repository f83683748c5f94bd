/*
 * Fills a read-only detail panel for a guild from a TGuild record. Header data goes to
 * GuildBasicData, and the other labels are filled directly. The GuildTop singleton computes the
 * average member level and the facility effect text, so it must exist before Setup is called.
 */
using UnityEngine;
using UnityEngine.UI;
using Assets.UI.Button;
using System.Collections.Generic;
using Assets.Game.Common;
using Realize.Net.Api;
using Realize.Net.Model;
using Realize.Api.Models.Enums;

namespace Assets.Game.Guild
{
    public class GuildDetailOtherMenu : MonoBehaviour
    {
        #region inspector
        [SerializeField] private GuildBasicData guildBasicData;

        [SerializeField] private Text guildMasterNameText = null;
        [SerializeField] private Text formationDateText = null;
        [SerializeField] private Text styleText = null;
        [SerializeField] private Text guildRankText = null;
        [SerializeField] private Text commentText = null;
        [SerializeField] private Text facilityEffectText = null;

        [SerializeField] private GameObject approval = null;
        #endregion

        #region publics
        private TGuild tGuild;
        private bool buttonInviteFlg = true;
        /// <summary>
        /// A null guild returns at once and leaves the labels showing whatever they held before.
        /// </summary>
        public void Setup(TGuild tGuild)
        {
            if (tGuild == null)
            {
                return;
            }

            this.tGuild = tGuild;

            // The member list must contain a Master entry, because that member's public name is
            // read directly further down.
            var masterMember = tGuild.TGuildMembers.Find(x => x.GuildPositionType == (int)GuildPositionType.Master);
            //サーバーとの時差取得
            var span = ApiClient.ServerTime - tGuild.GuildCreateDate.Value;

            guildBasicData.Setup(tGuild);
            guildMasterNameText.text = masterMember.TPublicInfo.Name;
            // Formation age is server time minus the creation date, and Days drops the partial
            // day, so 3 days 23 hours shows as 3.
            formationDateText.text = span.Days + "日";
            commentText.text = tGuild.Comment;
            // The rank label shows the average member level computed by GuildTop, not a stored
            // rank value.
            guildRankText.text = SingletonMonoBehaviour<GuildTop>.Instance.GetTGuildMemberAverageLv(tGuild).ToString();
            // A null IsManualApproval counts as false and hides the approval marker.
            approval.SetActive(tGuild.IsManualApproval.GetValueOrDefault());

            styleText.text = GetStyleText(tGuild.GuildStyleType);
            facilityEffectText.text = SingletonMonoBehaviour<GuildTop>.Instance.GetFacilityEffect(tGuild);
        }

        /// <summary>
        /// Maps a style enum value to its display label. Unset and any value not listed fall
        /// through to the same default label. The argument must have a value, because Value is read
        /// directly.
        /// </summary>
        private string GetStyleText(int? tGuildStyleType)
        {
            switch (tGuildStyleType.Value)
            {
                case (int)GuildStyleType.Unset:
                default: return "未設定";
                case (int)GuildStyleType.ArenaPreferred: return "アリーナ優先";
                case (int)GuildStyleType.GVEPriority: return "共闘優先";
                case (int)GuildStyleType.GVGPriority: return "マルチ優先";
                case (int)GuildStyleType.Firmly: return "ガッツリ";
                case (int)GuildStyleType.Relaxed: return "マッタリ";
                case (int)GuildStyleType.TooMuchTalk: return "トーク多め";
                case (int)GuildStyleType.MorningCenter: return "朝中心";
                case (int)GuildStyleType.Daytime: return "昼中心";
                case (int)GuildStyleType.NightCenter: return "夜中心";
            }
        }
        #endregion;

        #region privates
        #endregion
    }
}
