/*
 * Record of an arena team member id with battle-log, score and goodjob values, all nullable, plus
 * a ToString dump.
 */
using System;
using System.Text;


namespace Realize.Net.Model
{
    public class Nominate : BaseModel
    {
        
        public int? TArenaTeamMemberId;

        public int? BattleLog;

        /// <summary>
        /// The only double here; ToString formats it with the current culture, so 2.5 can print as
        /// 2,5.
        /// </summary>
        public double? Score;

        public int? Goodjob;


        /// <summary>
        /// Get the string presentation of the object
        /// </summary>
        /// <returns>String presentation of the object</returns>
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("class Nominate {\n");
            sb.Append("  TArenaTeamMemberId: ").Append(TArenaTeamMemberId).Append("\n");
            sb.Append("  BattleLog: ").Append(BattleLog).Append("\n");
            sb.Append("  Score: ").Append(Score).Append("\n");
            sb.Append("  Goodjob: ").Append(Goodjob).Append("\n");
            sb.Append("}\n");
            return sb.ToString();
        }

    }
}
