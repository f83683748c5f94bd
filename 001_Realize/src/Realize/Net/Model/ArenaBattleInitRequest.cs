using System;
using System.Linq;
using System.Text;

namespace Realize.Net.Model
{ 
    /// <summary>
    /// Single-field request. BattleId is nullable, so in this object leaving it unset is distinct
    /// from zero.
    /// </summary>
    [Serializable]
    public class ArenaBattleInitRequest : RequestModel
    {
        /// <summary>
        /// Gets or Sets BattleId
        /// </summary>
        public int? BattleId;
        
        /// <summary>
        /// Returns the string presentation of the object
        /// </summary>
        /// <returns>String presentation of the object</returns>
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("class ArenaBattleInitRequest {\n");
            // Prints an empty value when BattleId is null.
            sb.Append("  BattleId: ").Append(BattleId).Append("\n");
            sb.Append("}\n");
            return sb.ToString();
        }
    }
}
