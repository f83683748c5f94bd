using System;
using System.Linq;
using System.Text;
using System.Collections.Generic;

namespace Realize.Net.Model
{ 
    /// <summary>
    /// Request listing accessory ids. The elements are int?, so a null entry can sit among real
    /// ids.
    /// </summary>
    [Serializable]
    public class AccessoryFavoriteRequest : RequestModel
    {
        /// <summary>
        /// Gets or Sets TAccessoryIds
        /// </summary>
        public List<int?> TAccessoryIds;
        
        /// <summary>
        /// Returns the string presentation of the object
        /// </summary>
        /// <returns>String presentation of the object</returns>
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("class AccessoryFavoriteRequest {\n");
            // Append(object) on a List prints the list's type name, not its ids. A null list
            // prints nothing.
            sb.Append("  TAccessoryIds: ").Append(TAccessoryIds).Append("\n");
            sb.Append("}\n");
            return sb.ToString();
        }
    }
}
