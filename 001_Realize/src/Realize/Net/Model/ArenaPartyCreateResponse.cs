using System;
using System.Linq;
using System.Text;

namespace Realize.Net.Model
{ 
    /// <summary>
    /// Returns a TArenaTeam, the same single field every party response carries.
    /// </summary>
    [Serializable]
    public class ArenaPartyCreateResponse : ResponseModel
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
            sb.Append("class ArenaPartyCreateResponse {\n");
            // The team text is inserted as returned by TArenaTeam's ToString.
            sb.Append("  TArenaTeam: ").Append(TArenaTeam).Append("\n");
            sb.Append("}\n");
            return sb.ToString();
        }
    }
}
