/*
 * Fills one recommended-guild card from the recommendation response: formation age, comment, name,
 * style label, and an icon for the guild master's hero. The rank label shows the average level.
 * SetButtonEnable lets the owning popup switch off the card's detail button without hiding it.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Assets.UI.Button;
using System.Collections.Generic;
using Assets.Game.Common;
using Realize.Net.Api;
using Realize.Net.Model;

namespace Assets.Game.Guild
{
    public class GuildRecommendItem : MonoBehaviour
    {
        #region inspector
        [SerializeField] private UIButton detailButton = null;

        [SerializeField] private Text guildNameText = null;
        [SerializeField] private Text formationDateText = null;
        [SerializeField] private Text styleText = null;
        [SerializeField] private Text guildRankText = null;
        [SerializeField] private Text commentText = null;
        [SerializeField] private GameObject commentGroup = null;
        [SerializeField] private GameObject memberIconObj = null;
        [SerializeField] private GameObject userIconButtonPrefab = null;
        #endregion

        #region publics
        private TGuild tGuild;
        public void Init(GuildSearchRecommendedGuildResponse response)
        {
            tGuild = response.TGuild;

            detailButton.gameObject.SetActive(true);

            // Age is measured against the device clock, and Days drops partial days, so 2 days 5
            // hours shows as 2.
            var now = DateTime.Now;
            var span = now - tGuild.GuildCreateDate.Value;
            formationDateText.text = span.Days + "日";

            commentText.text = tGuild.Comment;
            guildNameText.text = tGuild.Name;

            styleText.text = GuildStringConstants.GetGuildStyleText(tGuild.GuildStyleType.Value);

            // Only one icon is created, for the guild master, and its scale is reset to one after
            // parenting. A missing hero id is passed as 0.
            GameObject obj = Instantiate(userIconButtonPrefab);
            obj.transform.SetParent(memberIconObj.transform);
            obj.transform.localScale = Vector3.one;
            obj.GetComponent<PlayerIconParts>().Init(response.GuildMasterMHeroId.GetValueOrDefault());

            guildRankText.text = response.AverageLv.ToString();
        }

        public void SetButtonEnable(bool active)
        {
            // Toggles the component's enabled flag rather than the GameObject, so the button stays
            // visible while it stops responding.
            detailButton.enabled = active;
        }
        #endregion

        #region privates

        #endregion
    }
}
