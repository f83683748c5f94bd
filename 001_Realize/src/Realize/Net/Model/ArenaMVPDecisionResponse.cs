using System;
using System.Linq;
using System.Text;

namespace Realize.Net.Model
{ 
    /// <summary>
    /// Returns a single Nominate, while the vote and report responses return a list of them.
    /// </summary>
    [Serializable]
    public class ArenaMVPDecisionResponse : ResponseModel
    {
        /// <summary>
        /// Gets or Sets Nominate
        /// </summary>
        public Nominate Nominate;
        
        /// <summary>
        /// Returns the string presentation of the object
        /// </summary>
        /// <returns>String presentation of the object</returns>
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("class ArenaMVPDecisionResponse {\n");
            // Inserts the Nominate's own ToString output inline, without extra indentation.
            sb.Append("  Nominate: ").Append(Nominate).Append("\n");
            sb.Append("}\n");
            return sb.ToString();
        }
    }
}
