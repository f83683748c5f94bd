using System.Collections.Generic;
using Realize.Net.Model;
using UnityEngine;

namespace Assets.Game.Guild
{
    /// <summary>
    /// The coins invested in a guild, shown through its GuildCoinGroup.
    /// </summary>
    public class GuildCoinData : MonoBehaviour
    {
        [SerializeField] private GuildCoinGroup guildCoinGroup = null;

        public void UpdateGuildInvestmentInfo(List<InvestmentMStakItemInfo> infos)
        {
            guildCoinGroup.SetGuildCoinsData(infos);
        }

        public void ResetCoinInfo()
        {
            guildCoinGroup.SetGuildCoinsData(new List<InvestmentMStakItemInfo>());
        }
    }
}
