using System;
using System.Linq;
using System.Text;
using System.Collections.Generic;

namespace Realize.Net.Model
{ 
    /// <summary>
    /// Has nine fields: the party create set minus Port, plus IsFriendRoom and a TArenaTicket
    /// object.
    /// </summary>
    [Serializable]
    public class ArenaTeamCreateRequest : RequestModel
    {
        /// <summary>
        /// Gets or Sets Endpoint
        /// </summary>
        public string Endpoint;

        /// <summary>
        /// Gets or Sets RoomName
        /// </summary>
        public string RoomName;

        /// <summary>
        /// Gets or Sets ActorNr
        /// </summary>
        public int? ActorNr;

        /// <summary>
        /// Gets or Sets TicketNumber
        /// </summary>
        public string TicketNumber;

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
        /// Gets or Sets IsFriendRoom
        /// </summary>
        public bool? IsFriendRoom;

        /// <summary>
        /// Gets or Sets Ticket
        /// </summary>
        public TArenaTicket Ticket;
        
        /// <summary>
        /// Returns the string presentation of the object
        /// </summary>
        /// <returns>String presentation of the object</returns>
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("class ArenaTeamCreateRequest {\n");
            // Print order differs from the party requests, with Endpoint and RoomName coming
            // before TicketNumber here.
            sb.Append("  Endpoint: ").Append(Endpoint).Append("\n");
            sb.Append("  RoomName: ").Append(RoomName).Append("\n");
            sb.Append("  ActorNr: ").Append(ActorNr).Append("\n");
            // TicketNumber is a string while Ticket below is a TArenaTicket, and both are sent and
            // logged separately.
            sb.Append("  TicketNumber: ").Append(TicketNumber).Append("\n");
            sb.Append("  THeroId: ").Append(THeroId).Append("\n");
            sb.Append("  THeroEquipsId: ").Append(THeroEquipsId).Append("\n");
            sb.Append("  RewardTicket: ").Append(RewardTicket).Append("\n");
            sb.Append("  IsFriendRoom: ").Append(IsFriendRoom).Append("\n");
            // Ticket's own ToString text is inserted inline, not indented under this label.
            sb.Append("  Ticket: ").Append(Ticket).Append("\n");
            sb.Append("}\n");
            return sb.ToString();
        }
    }
}
