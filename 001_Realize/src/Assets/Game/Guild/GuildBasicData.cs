/*
 * Fills four UI texts with a guild's name, level, current member count and the member cap for its
 * level; the cap comes from the cached guild-level master rows, matched on level.
 */
using Realize.Net.Master;
using Realize.Net.Model;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.Game.Guild
{
	public class GuildBasicData : MonoBehaviour
	{
		[SerializeField]
		private Text guildNameText = null;
		[SerializeField]
		private Text guildRankText = null;
		[SerializeField]
		private Text guildMemberNumText = null;
		[SerializeField]
		private Text guildMaxMemberNumText = null;

		public GuildBasicData() { }

		public void Setup(TGuild tGuild)
		{
			// A null guild returns at once and leaves the four texts unchanged.
			if (tGuild == null)
			{
				return;
			}

			List<MGuildLvs> guildLvList = SingletonMonoBehaviour<MasterDataCache>.Instance.Get<MGuildLvs>();
			// Matches on level, so a guild at level 3 reads the member cap from the master row
			// whose Level is 3.
			MGuildLvs guildLv = guildLvList.Find(x => x.Level == tGuild.Level);

			guildNameText.text = tGuild.Name;
			// A null level is shown as "0" through GetValueOrDefault.
			guildRankText.text = tGuild.Level.GetValueOrDefault().ToString();
			guildMemberNumText.text = tGuild.TGuildMembers.Count.ToString();
			guildMaxMemberNumText.text = guildLv.MemberNum.ToString();
		}
	}

}
