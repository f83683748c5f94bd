using System;
using System.Linq;
using System.Text;

namespace Realize.Net.Model
{ 
    /// <summary>
    /// Returns a TArenaTeam, the same shape as the other party responses.
    /// </summary>
    [Serializable]
    public class ArenaPartyJoinResponse : ResponseModel
    {
        /// <summary>
        /// Gets or Sets TArenaTeam
        /// </summary>
        public TArenaTeam TArenaTeam;
        
        /// <summary>
        /// Returns the string presentation of the object
        /// </summary>
        /// <returns>String presentation of the object</returns>
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("class ArenaPartyJoinResponse {\n");
            // A null team leaves the label with no value.
            sb.Append("  TArenaTeam: ").Append(TArenaTeam).Append("\n");
            sb.Append("}\n");
            return sb.ToString();
        }
    }
}
