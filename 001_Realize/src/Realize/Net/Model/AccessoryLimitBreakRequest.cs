using System;
using System.Linq;
using System.Text;
using System.Collections.Generic;

namespace Realize.Net.Model
{ 
    /// <summary>
    /// One target accessory id plus a list of material ids. Both are nullable, so unset differs
    /// from zero.
    /// </summary>
    [Serializable]
    public class AccessoryLimitBreakRequest : RequestModel
    {
        /// <summary>
        /// Gets or Sets TAccessoryId
        /// </summary>
        public int? TAccessoryId;

        /// <summary>
        /// Gets or Sets MaterialTAccessoryIds
        /// </summary>
        public List<int?> MaterialTAccessoryIds;
        
        /// <summary>
        /// Returns the string presentation of the object
        /// </summary>
        /// <returns>String presentation of the object</returns>
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("class AccessoryLimitBreakRequest {\n");
            // A null id prints as an empty value while zero prints "0", so the log tells unset
            // from zero.
            sb.Append("  TAccessoryId: ").Append(TAccessoryId).Append("\n");
            // Only the list type name is written, so the material ids themselves never appear in
            // this output.
            sb.Append("  MaterialTAccessoryIds: ").Append(MaterialTAccessoryIds).Append("\n");
            sb.Append("}\n");
            return sb.ToString();
        }
    }
}
