using System;
using System.Linq;
using System.Text;
using System.Collections.Generic;

namespace Realize.Net.Model
{ 
    /// <summary>
    /// Holds the room fields TicketNumber, Endpoint, Port and RoomName, plus ActorNr, THeroId, the
    /// equipment id list and RewardTicket.
    /// </summary>
    [Serializable]
    public class ArenaPartyCreateRequest : RequestModel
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
            sb.Append("class ArenaPartyCreateRequest {\n");
            sb.Append("  TicketNumber: ").Append(TicketNumber).Append("\n");
            sb.Append("  Endpoint: ").Append(Endpoint).Append("\n");
            // Port is int? while Endpoint is a string, and both print empty when unset.
            sb.Append("  Port: ").Append(Port).Append("\n");
            sb.Append("  RoomName: ").Append(RoomName).Append("\n");
            sb.Append("  ActorNr: ").Append(ActorNr).Append("\n");
            sb.Append("  THeroId: ").Append(THeroId).Append("\n");
            // THeroEquipsId is a list of nullable ints, and only its type name is logged.
            sb.Append("  THeroEquipsId: ").Append(THeroEquipsId).Append("\n");
            // RewardTicket here is an int?, whereas ArenaBattleResultResponse.RewardTicket is a
            // TStackItem.
            sb.Append("  RewardTicket: ").Append(RewardTicket).Append("\n");
            sb.Append("}\n");
            return sb.ToString();
        }
    }
}
