using System;
using System.Linq;
using System.Text;
using System.Collections.Generic;

namespace Realize.Net.Model
{ 
    /// <summary>
    /// Lists the hero ids reported as acquired. Entries are int?, so consumers must handle null
    /// elements.
    /// </summary>
    [Serializable]
    public class AlbumHeroInfoResponse : ResponseModel
    {
        /// <summary>
        /// Gets or Sets AcquiredMHeroIds
        /// </summary>
        public List<int?> AcquiredMHeroIds;
        
        /// <summary>
        /// Returns the string presentation of the object
        /// </summary>
        /// <returns>String presentation of the object</returns>
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("class AlbumHeroInfoResponse {\n");
            // As with every list here, this prints the type name, so the acquired ids cannot be
            // read from the log.
            sb.Append("  AcquiredMHeroIds: ").Append(AcquiredMHeroIds).Append("\n");
            sb.Append("}\n");
            return sb.ToString();
        }
    }
}
