using System;
using System.Linq;
using System.Text;

namespace Realize.Net.Model
{ 
    /// <summary>
    /// A vote carries TArenaBattleId, ActorNr and TArenaTeamMemberId, each nullable and set
    /// independently.
    /// </summary>
    [Serializable]
    public class ArenaMVPVoteRequest : RequestModel
    {
        /// <summary>
        /// Gets or Sets TArenaBattleId
        /// </summary>
        public int? TArenaBattleId;

        /// <summary>
        /// Gets or Sets ActorNr
        /// </summary>
        public int? ActorNr;

        /// <summary>
        /// Gets or Sets TArenaTeamMemberId
        /// </summary>
        public int? TArenaTeamMemberId;
        
        /// <summary>
        /// Returns the string presentation of the object
        /// </summary>
        /// <returns>String presentation of the object</returns>
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("class ArenaMVPVoteRequest {\n");
            sb.Append("  TArenaBattleId: ").Append(TArenaBattleId).Append("\n");
            // ActorNr is also sent under the same name by the party and team requests.
            sb.Append("  ActorNr: ").Append(ActorNr).Append("\n");
            // Null ids print as empty values, so an incomplete vote is visible in the log.
            sb.Append("  TArenaTeamMemberId: ").Append(TArenaTeamMemberId).Append("\n");
            sb.Append("}\n");
            return sb.ToString();
        }
    }
}
