using System;
using System.Linq;
using System.Text;

namespace Realize.Net.Model
{ 
    /// <summary>
    /// Gate request mixing nullable ints, a nullable bool and a string room number. Every field may
    /// be left unset.
    /// </summary>
    [Serializable]
    public class ArenaGateRequest : RequestModel
    {
        /// <summary>
        /// Gets or Sets AdmissionMethod
        /// </summary>
        public int? AdmissionMethod;

        /// <summary>
        /// Gets or Sets IsRankBattle
        /// </summary>
        public bool? IsRankBattle;

        /// <summary>
        /// Gets or Sets RoomNumber
        /// </summary>
        public string RoomNumber;

        /// <summary>
        /// Gets or Sets MArenaId
        /// </summary>
        public int? MArenaId;

        /// <summary>
        /// Gets or Sets THeroId
        /// </summary>
        public int? THeroId;
        
        /// <summary>
        /// Returns the string presentation of the object
        /// </summary>
        /// <returns>String presentation of the object</returns>
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("class ArenaGateRequest {\n");
            // AdmissionMethod is a plain int? code, and its values are not defined in this class.
            sb.Append("  AdmissionMethod: ").Append(AdmissionMethod).Append("\n");
            // A bool? prints "True", "False", or nothing when null.
            sb.Append("  IsRankBattle: ").Append(IsRankBattle).Append("\n");
            // RoomNumber is a string, so a null and an empty string both print as nothing.
            sb.Append("  RoomNumber: ").Append(RoomNumber).Append("\n");
            sb.Append("  MArenaId: ").Append(MArenaId).Append("\n");
            sb.Append("  THeroId: ").Append(THeroId).Append("\n");
            sb.Append("}\n");
            return sb.ToString();
        }
    }
}
