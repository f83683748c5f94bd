using System;
using System.Linq;
using System.Text;

namespace Realize.Net.Model
{ 
    /// <summary>
    /// Carries the four room fields plus RoomState, an int? code whose values this class does not
    /// define.
    /// </summary>
    [Serializable]
    public class ArenaPartyUpdateRoomStateRequest : RequestModel
    {
        /// <summary>
        /// Gets or Sets TicketNumber
        /// </summary>
        public string TicketNumber;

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
        /// Gets or Sets RoomState
        /// </summary>
        public int? RoomState;
        
        /// <summary>
        /// Returns the string presentation of the object
        /// </summary>
        /// <returns>String presentation of the object</returns>
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("class ArenaPartyUpdateRoomStateRequest {\n");
            // Has the same four leading lines as the member state request, and only the last field
            // differs.
            sb.Append("  TicketNumber: ").Append(TicketNumber).Append("\n");
            sb.Append("  Endpoint: ").Append(Endpoint).Append("\n");
            sb.Append("  Port: ").Append(Port).Append("\n");
            sb.Append("  RoomName: ").Append(RoomName).Append("\n");
            // A null RoomState prints as nothing, while zero prints "0".
            sb.Append("  RoomState: ").Append(RoomState).Append("\n");
            sb.Append("}\n");
            return sb.ToString();
        }
    }
}
