/*
 * Request body reporting a quest outcome: a success flag, a list of per-bonus flags, a continue
 * count and a skip flag, all nullable.
 */
using System;
using System.Text;
using System.Collections.Generic;


namespace Realize.Net.Model
{
    public class QuestExecResultRequest : RequestModel
    {
        
        public bool? IsSuccess;

        /// <summary>
        /// A list of bool?, so each entry can be true, false or null, and the list itself can also
        /// be null.
        /// </summary>
        public List<bool?> IsClearBonuses;

        /// <summary>
        /// An int?, so null stays distinct from a count of 0.
        /// </summary>
        public int? ContinueNum;

        public bool? IsQuestSkip;


        /// <summary>
        /// Get the string presentation of the object
        /// </summary>
        /// <returns>String presentation of the object</returns>
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("class QuestExecResultRequest {\n");
            sb.Append("  IsSuccess: ").Append(IsSuccess).Append("\n");
            sb.Append("  IsClearBonuses: ").Append(IsClearBonuses).Append("\n");
            sb.Append("  ContinueNum: ").Append(ContinueNum).Append("\n");
            sb.Append("  IsQuestSkip: ").Append(IsQuestSkip).Append("\n");
            sb.Append("}\n");
            return sb.ToString();
        }

    }
}
