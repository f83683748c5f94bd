using System;
using System.Text;
using System.Collections.Generic;


namespace Realize.Net.Model
{
    /// <summary>
    /// Lists the ids of the missions whose rewards are claimed. Each id is itself nullable.
    /// </summary>
    public class MissionRewardReceiveRequest : RequestModel
    {
        
        public List<int?> Ids;


        /// <summary>
        /// Get the string presentation of the object
        /// </summary>
        /// <returns>String presentation of the object</returns>
        public override string ToString()
        {
            // Ids prints as the list type name.
            StringBuilder sb = new StringBuilder();
            sb.Append("class MissionRewardReceiveRequest {\n");
            sb.Append("  Ids: ").Append(Ids).Append("\n");
            sb.Append("}\n");
            return sb.ToString();
        }

    }
}
