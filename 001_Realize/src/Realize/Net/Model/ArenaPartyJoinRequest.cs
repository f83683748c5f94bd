using System;
using System.Linq;
using System.Text;
using System.Collections.Generic;

namespace Realize.Net.Model
{ 
    /// <summary>
    /// Has the same eight fields, types and print order as ArenaPartyCreateRequest and
    /// ArenaPartyUpdateEquipmentRequest.
    /// </summary>
    [Serializable]
    public class ArenaPartyJoinRequest : RequestModel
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
        /// Gets or Sets ActorNr
        /// </summary>
        public int? ActorNr;

        /// <summary>
        /// Gets or Sets THeroId
        /// </summary>
        public int? THeroId;

        /// <summary>
        /// Gets or Sets THeroEquipsId
        /// </summary>
        public List<int?> THeroEquipsId;

        /// <summary>
        /// Gets or Sets RewardTicket
        /// </summary>
        public int? RewardTicket;
        
        /// <summary>
        /// Returns the string presentation of the object
        /// </summary>
        /// <returns>String presentation of the object</returns>
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("class ArenaPartyJoinRequest {\n");
            // TicketNumber is a string, so null and empty both print as nothing.
            sb.Append("  TicketNumber: ").Append(TicketNumber).Append("\n");
            sb.Append("  Endpoint: ").Append(Endpoint).Append("\n");
            sb.Append("  Port: ").Append(Port).Append("\n");
            sb.Append("  RoomName: ").Append(RoomName).Append("\n");
            sb.Append("  ActorNr: ").Append(ActorNr).Append("\n");
            sb.Append("  THeroId: ").Append(THeroId).Append("\n");
            // The equipment id list prints as its type name, not the ids.
            sb.Append("  THeroEquipsId: ").Append(THeroEquipsId).Append("\n");
            // RewardTicket prints as its digits, or nothing when null.
            sb.Append("  RewardTicket: ").Append(RewardTicket).Append("\n");
            sb.Append("}\n");
            return sb.ToString();
        }
    }
}
