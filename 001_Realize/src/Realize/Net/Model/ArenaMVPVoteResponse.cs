using System;
using System.Linq;
using System.Text;
using System.Collections.Generic;

namespace Realize.Net.Model
{ 
    /// <summary>
    /// Returns the Nominate list, the same field as ArenaBattleReportResponse but without
    /// MVPDecisionDueTimeMs.
    /// </summary>
    [Serializable]
    public class ArenaMVPVoteResponse : ResponseModel
    {
        /// <summary>
        /// Gets or Sets Nominates
        /// </summary>
        public List<Nominate> Nominates;
        
        /// <summary>
        /// Returns the string presentation of the object
        /// </summary>
        /// <returns>String presentation of the object</returns>
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("class ArenaMVPVoteResponse {\n");
            // Only the list type name is written.
            sb.Append("  Nominates: ").Append(Nominates).Append("\n");
            sb.Append("}\n");
            return sb.ToString();
        }
    }
}
