using System;
using System.Linq;
using System.Text;

namespace Realize.Net.Model
{ 
    /// <summary>
    /// Sends MArenaId, THeroId, RewardTicket and IsRankBattle, with no room or ticket fields.
    /// </summary>
    [Serializable]
    public class ArenaRandomMatchingEntryRequest : RequestModel
    {
        /// <summary>
        /// Gets or Sets MArenaId
        /// </summary>
        public int? MArenaId;

        /// <summary>
        /// Gets or Sets THeroId
        /// </summary>
        public int? THeroId;

        /// <summary>
        /// Gets or Sets RewardTicket
        /// </summary>
        public int? RewardTicket;

        /// <summary>
        /// Gets or Sets IsRankBattle
        /// </summary>
        public bool? IsRankBattle;
        
        /// <summary>
        /// Returns the string presentation of the object
        /// </summary>
        /// <returns>String presentation of the object</returns>
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("class ArenaRandomMatchingEntryRequest {\n");
            sb.Append("  MArenaId: ").Append(MArenaId).Append("\n");
            sb.Append("  THeroId: ").Append(THeroId).Append("\n");
            // RewardTicket is an int? here, matching the party requests.
            sb.Append("  RewardTicket: ").Append(RewardTicket).Append("\n");
            // IsRankBattle prints "True", "False", or nothing when unset.
            sb.Append("  IsRankBattle: ").Append(IsRankBattle).Append("\n");
            sb.Append("}\n");
            return sb.ToString();
        }
    }
}
