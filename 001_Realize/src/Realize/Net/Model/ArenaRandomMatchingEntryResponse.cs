using System;
using System.Linq;
using System.Text;

namespace Realize.Net.Model
{ 
    /// <summary>
    /// Returns a single TArenaRandomMatchingEntry under the field name Entry.
    /// </summary>
    [Serializable]
    public class ArenaRandomMatchingEntryResponse : ResponseModel
    {
        /// <summary>
        /// Gets or Sets Entry
        /// </summary>
        public TArenaRandomMatchingEntry Entry;
        
        /// <summary>
        /// Returns the string presentation of the object
        /// </summary>
        /// <returns>String presentation of the object</returns>
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("class ArenaRandomMatchingEntryResponse {\n");
            // Entry's own ToString text is inserted inline, or nothing if null.
            sb.Append("  Entry: ").Append(Entry).Append("\n");
            sb.Append("}\n");
            return sb.ToString();
        }
    }
}
