using System;
using System.Linq;
using System.Text;
using System.Collections.Generic;

namespace Realize.Net.Model
{ 
    /// <summary>
    /// Lists MArena entries under InSessions. Both a null list and an empty list are possible.
    /// </summary>
    [Serializable]
    public class ArenaInSessionResponse : ResponseModel
    {
        /// <summary>
        /// Gets or Sets InSessions
        /// </summary>
        public List<MArena> InSessions;
        
        /// <summary>
        /// Returns the string presentation of the object
        /// </summary>
        /// <returns>String presentation of the object</returns>
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("class ArenaInSessionResponse {\n");
            // Prints the list type name, not the arenas it contains.
            sb.Append("  InSessions: ").Append(InSessions).Append("\n");
            sb.Append("}\n");
            return sb.ToString();
        }
    }
}
