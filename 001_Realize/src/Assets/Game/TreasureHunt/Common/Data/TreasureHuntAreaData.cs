using System.Collections.Generic;
using Realize.Net.Model;

namespace Assets.Game.TreasureHunt.Common.Data
{
    /// <summary>
    /// What the area panels are built from: the clear counts and the cleared quests that open areas.
    /// </summary>
    public class TreasureHuntAreaData
    {
        public List<TTreasureHuntClearState> tTreasureHuntClearStates;
        public List<int?> clearMQuestIds;
    }
}
