using System;
using System.Linq;
using System.Text;

namespace Realize.Net.Model
{ 
    /// <summary>
    /// One entry of ArenaGateResponse.TeamMembers, and it derives from ResponseModel.
    /// </summary>
    [Serializable]
    public class ArenaGateTeamMemberResponse : ResponseModel
    {
        /// <summary>
        /// Gets or Sets MHeroId
        /// </summary>
        public int? MHeroId;

        /// <summary>
        /// Gets or Sets Level
        /// </summary>
        public int? Level;

        /// <summary>
        /// Gets or Sets Rank
        /// </summary>
        public int? Rank;
        
        /// <summary>
        /// Returns the string presentation of the object
        /// </summary>
        /// <returns>String presentation of the object</returns>
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("class ArenaGateTeamMemberResponse {\n");
            // All three values are int?, so each prints empty when null and "0" when zero.
            sb.Append("  MHeroId: ").Append(MHeroId).Append("\n");
            sb.Append("  Level: ").Append(Level).Append("\n");
            sb.Append("  Rank: ").Append(Rank).Append("\n");
            sb.Append("}\n");
            return sb.ToString();
        }
    }
}
