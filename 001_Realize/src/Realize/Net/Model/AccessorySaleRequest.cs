using System;
using System.Linq;
using System.Text;
using System.Collections.Generic;

namespace Realize.Net.Model
{ 
    /// <summary>
    /// Names the accessories to sell by id. An empty list and a null list are both representable.
    /// </summary>
    [Serializable]
    public class AccessorySaleRequest : RequestModel
    {
        /// <summary>
        /// Gets or Sets SaleTAccessoryIds
        /// </summary>
        public List<int?> SaleTAccessoryIds;
        
        /// <summary>
        /// Returns the string presentation of the object
        /// </summary>
        /// <returns>String presentation of the object</returns>
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("class AccessorySaleRequest {\n");
            // Only the list type name is written, or nothing for null, so the ids never reach the
            // log text.
            sb.Append("  SaleTAccessoryIds: ").Append(SaleTAccessoryIds).Append("\n");
            sb.Append("}\n");
            return sb.ToString();
        }
    }
}
