using System;
using System.Linq;
using System.Text;
using System.Collections.Generic;

namespace Realize.Net.Model
{ 
    /// <summary>
    /// Holds the Nominate list and MVPDecisionDueTimeMs. The latter is declared after ToString,
    /// which C# allows.
    /// </summary>
    [Serializable]
    public class ArenaBattleReportResponse : ResponseModel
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
            sb.Append("class ArenaBattleReportResponse {\n");
            sb.Append("  Nominates: ").Append(Nominates).Append("\n");
            // Field declaration order does not affect what ToString prints. The order of these
            // Append calls does.
            sb.Append("  MVPDecisionDueTimeMs: ").Append(MVPDecisionDueTimeMs).Append("\n");
            sb.Append("}\n");
            return sb.ToString();
        }

        /// <summary>
        /// Gets or Sets MVPDecisionDueTimeMs
        /// </summary>
        public int? MVPDecisionDueTimeMs;
    }
}
