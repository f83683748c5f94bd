using System;
using System.Linq;
using System.Text;

namespace Realize.Net.Model
{ 
    /// <summary>
    /// Request identified by a single nullable Id field.
    /// </summary>
    [Serializable]
    public class ArenaBattleResultRequest : RequestModel
    {
        /// <summary>
        /// Gets or Sets Id
        /// </summary>
        public int? Id;
        
        /// <summary>
        /// Returns the string presentation of the object
        /// </summary>
        /// <returns>String presentation of the object</returns>
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("class ArenaBattleResultRequest {\n");
            // An unset Id yields "  Id: " with nothing after it.
            sb.Append("  Id: ").Append(Id).Append("\n");
            sb.Append("}\n");
            return sb.ToString();
        }
    }
}
