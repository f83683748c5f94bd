using System;
using System.Linq;
using System.Text;

namespace Realize.Net.Model
{ 
    /// <summary>
    /// Unlike the other party requests, this one sends no TicketNumber, only Endpoint, Port and
    /// RoomName.
    /// </summary>
    [Serializable]
    public class ArenaPartyDeleteRequest : RequestModel
    {
        /// <summary>
        /// Gets or Sets Endpoint
        /// </summary>
        public string Endpoint;

        /// <summary>
        /// Gets or Sets Port
        /// </summary>
        public int? Port;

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
            sb.Append("class ArenaPartyDeleteRequest {\n");
            sb.Append("  Endpoint: ").Append(Endpoint).Append("\n");
            // A null Port prints as an empty value rather than zero.
            sb.Append("  Port: ").Append(Port).Append("\n");
            sb.Append("  RoomName: ").Append(RoomName).Append("\n");
            sb.Append("}\n");
            return sb.ToString();
        }
    }
}
