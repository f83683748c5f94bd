using System;
using System.Linq;
using System.Text;

namespace Realize.Net.Model
{ 
    [Serializable]
    public class ArenaPartyUpdateMemberStateResponse : ResponseModel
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
            sb.Append("class ArenaPartyUpdateMemberStateResponse {\n");
            sb.Append("  TArenaTeam: ").Append(TArenaTeam).Append("\n");
            sb.Append("}\n");
            return sb.ToString();
        }
    }
}
