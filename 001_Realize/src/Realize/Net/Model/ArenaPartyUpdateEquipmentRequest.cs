using System;
using System.Linq;
using System.Text;
using System.Collections.Generic;

namespace Realize.Net.Model
{ 
    /// <summary>
    /// Repeats the full party create field set, including the hero, equipment ids and RewardTicket,
    /// not just the equipment list.
    /// </summary>
    [Serializable]
    public class ArenaPartyUpdateEquipmentRequest : RequestModel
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
            sb.Append("class ArenaPartyUpdateEquipmentRequest {\n");
            sb.Append("  TicketNumber: ").Append(TicketNumber).Append("\n");
            sb.Append("  Endpoint: ").Append(Endpoint).Append("\n");
            sb.Append("  Port: ").Append(Port).Append("\n");
            sb.Append("  RoomName: ").Append(RoomName).Append("\n");
            // ActorNr is int?, so a null value prints as nothing and zero as "0".
            sb.Append("  ActorNr: ").Append(ActorNr).Append("\n");
            sb.Append("  THeroId: ").Append(THeroId).Append("\n");
            // THeroEquipsId entries are int?, so a null element can appear among the ids, yet the
            // log shows only the list type.
            sb.Append("  THeroEquipsId: ").Append(THeroEquipsId).Append("\n");
            // RewardTicket is sent alongside the equipment, though only equipment appears in the
            // class name.
            sb.Append("  RewardTicket: ").Append(RewardTicket).Append("\n");
            sb.Append("}\n");
            return sb.ToString();
        }
    }
}
