using System;
using System.Linq;
using System.Text;

namespace Realize.Net.Model
{ 
    /// <summary>
    /// Returns a TArenaTeam, identical in shape to the create, join and update responses.
    /// </summary>
    [Serializable]
    public class ArenaPartyLeaveResponse : ResponseModel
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
            sb.Append("class ArenaPartyLeaveResponse {\n");
            // A null team prints nothing after "TArenaTeam: ".
            sb.Append("  TArenaTeam: ").Append(TArenaTeam).Append("\n");
            sb.Append("}\n");
            return sb.ToString();
        }
    }
}
