using System;
using System.Linq;
using System.Text;

namespace Realize.Net.Model
{ 
    /// <summary>
    /// Names the battle by TArenaBattleId only. No other field is sent with it.
    /// </summary>
    [Serializable]
    public class ArenaMVPDecisionRequest : RequestModel
    {
        /// <summary>
        /// Gets or Sets TArenaBattleId
        /// </summary>
        public int? TArenaBattleId;
        
        /// <summary>
        /// Returns the string presentation of the object
        /// </summary>
        /// <returns>String presentation of the object</returns>
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("class ArenaMVPDecisionRequest {\n");
            // A null battle id prints as nothing after the label.
            sb.Append("  TArenaBattleId: ").Append(TArenaBattleId).Append("\n");
            sb.Append("}\n");
            return sb.ToString();
        }
    }
}
