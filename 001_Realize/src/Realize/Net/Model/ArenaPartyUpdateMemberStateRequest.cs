using System;
using System.Linq;
using System.Text;

namespace Realize.Net.Model
{ 
    /// <summary>
    /// Carries the four room fields plus one nullable IsReady flag.
    /// </summary>
    [Serializable]
    public class ArenaPartyUpdateMemberStateRequest : RequestModel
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
        /// Gets or Sets IsReady
        /// </summary>
        public bool? IsReady;
        
        /// <summary>
        /// Returns the string presentation of the object
        /// </summary>
        /// <returns>String presentation of the object</returns>
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("class ArenaPartyUpdateMemberStateRequest {\n");
            // No ActorNr or THeroId is sent with this request, only TicketNumber and the room
            // fields.
            sb.Append("  TicketNumber: ").Append(TicketNumber).Append("\n");
            sb.Append("  Endpoint: ").Append(Endpoint).Append("\n");
            sb.Append("  Port: ").Append(Port).Append("\n");
            sb.Append("  RoomName: ").Append(RoomName).Append("\n");
            // IsReady prints "True", "False" or nothing, so an unset flag is not logged as false.
            sb.Append("  IsReady: ").Append(IsReady).Append("\n");
            sb.Append("}\n");
            return sb.ToString();
        }
    }
}
