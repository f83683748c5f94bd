using System;
using System.Linq;
using System.Text;
using System.Collections.Generic;

namespace Realize.Net.Model
{ 
    /// <summary>
    /// Gate result holding Endpoint, Port, RoomName and PluginName, plus TicketNumber, TUserName,
    /// the team member list and CreateDate.
    /// </summary>
    [Serializable]
    public class ArenaGateResponse : ResponseModel
    {
        /// <summary>
        /// Gets or Sets IsFriendRoom
        /// </summary>
        public bool? IsFriendRoom;

        /// <summary>
        /// Gets or Sets Endpoint
        /// </summary>
        public string Endpoint;

        /// <summary>
        /// Gets or Sets RoomName
        /// </summary>
        public string RoomName;

        /// <summary>
        /// Gets or Sets PluginName
        /// </summary>
        public string PluginName;

        /// <summary>
        /// Gets or Sets TicketNumber
        /// </summary>
        public string TicketNumber;

        /// <summary>
        /// Gets or Sets TUserName
        /// </summary>
        public string TUserName;

        /// <summary>
        /// Gets or Sets TeamMembers
        /// </summary>
        public List<ArenaGateTeamMemberResponse> TeamMembers;

        /// <summary>
        /// Gets or Sets CreateDate
        /// </summary>
        public DateTime? CreateDate;

        /// <summary>
        /// Gets or Sets Port
        /// </summary>
        public int? Port;
        
        /// <summary>
        /// Returns the string presentation of the object
        /// </summary>
        /// <returns>String presentation of the object</returns>
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("class ArenaGateResponse {\n");
            sb.Append("  IsFriendRoom: ").Append(IsFriendRoom).Append("\n");
            // Endpoint and Port are separate fields and are logged on separate lines.
            sb.Append("  Endpoint: ").Append(Endpoint).Append("\n");
            sb.Append("  RoomName: ").Append(RoomName).Append("\n");
            sb.Append("  PluginName: ").Append(PluginName).Append("\n");
            sb.Append("  TicketNumber: ").Append(TicketNumber).Append("\n");
            sb.Append("  TUserName: ").Append(TUserName).Append("\n");
            // TeamMembers prints as the list type name, so the members' MHeroId, Level and Rank do
            // not appear.
            sb.Append("  TeamMembers: ").Append(TeamMembers).Append("\n");
            // DateTime? formats with the current thread culture, so the same CreateDate can log
            // differently on different devices.
            sb.Append("  CreateDate: ").Append(CreateDate).Append("\n");
            sb.Append("  Port: ").Append(Port).Append("\n");
            sb.Append("}\n");
            return sb.ToString();
        }
    }
}
