using System;
using System.Linq;
using System.Text;

namespace Realize.Net.Model
{ 
    /// <summary>
    /// Returns a TArenaTeam, as do all party responses in this set.
    /// </summary>
    [Serializable]
    public class ArenaPartyUpdateEquipmentResponse : ResponseModel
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
            sb.Append("class ArenaPartyUpdateEquipmentResponse {\n");
            // Team details come from TArenaTeam's ToString and are not re-indented.
            sb.Append("  TArenaTeam: ").Append(TArenaTeam).Append("\n");
            sb.Append("}\n");
            return sb.ToString();
        }
    }
}
