using System;
using System.Linq;
using System.Text;
using System.Collections.Generic;

namespace Realize.Net.Model
{ 
    /// <summary>
    /// Carries the battle id, the winning team id and a list of TArenaBattleReport entries in one
    /// request.
    /// </summary>
    [Serializable]
    public class ArenaBattleReportRequest : RequestModel
    {
        /// <summary>
        /// Gets or Sets BattleId
        /// </summary>
        public int? BattleId;

        /// <summary>
        /// Gets or Sets WinnerArenaTeamId
        /// </summary>
        public int? WinnerArenaTeamId;

        /// <summary>
        /// Gets or Sets BattleReports
        /// </summary>
        public List<TArenaBattleReport> BattleReports;
        
        /// <summary>
        /// Returns the string presentation of the object
        /// </summary>
        /// <returns>String presentation of the object</returns>
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("class ArenaBattleReportRequest {\n");
            sb.Append("  BattleId: ").Append(BattleId).Append("\n");
            // WinnerArenaTeamId is nullable, and a null value prints as nothing after the label.
            sb.Append("  WinnerArenaTeamId: ").Append(WinnerArenaTeamId).Append("\n");
            // The report list prints as its type name, and the nested reports' ToString is never
            // called here.
            sb.Append("  BattleReports: ").Append(BattleReports).Append("\n");
            sb.Append("}\n");
            return sb.ToString();
        }
    }
}
