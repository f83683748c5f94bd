using System;
using System.Linq;
using System.Text;

namespace Realize.Net.Model
{ 
    /// <summary>
    /// Sends RoomName alone, with no Endpoint, Port or TicketNumber.
    /// </summary>
    [Serializable]
    public class ArenaTeamCloseRequest : RequestModel
    {
        /// <summary>
        /// Gets or Sets RoomName
        /// </summary>
        public string RoomName;
        
        /// <summary>
        /// Returns the string presentation of the object
        /// </summary>
        /// <returns>String presentation of the object</returns>
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("class ArenaTeamCloseRequest {\n");
            // A null RoomName and an empty one both print as nothing.
            sb.Append("  RoomName: ").Append(RoomName).Append("\n");
            sb.Append("}\n");
            return sb.ToString();
        }
    }
}
