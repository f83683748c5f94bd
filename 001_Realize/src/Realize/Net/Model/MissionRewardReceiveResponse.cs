using System;
using System.Text;
using System.Collections.Generic;


namespace Realize.Net.Model
{
    /// <summary>
    /// Reply to a reward claim: missions now closed, missions now open, and what was distributed.
    /// The field is spelled CloseTMissions here, but ClosedTMissions in MissionActivesResponse.
    /// </summary>
    public class MissionRewardReceiveResponse : ResponseModel
    {
        
        public List<TMission> CloseTMissions;

        public List<TMission> OpenTMissions;

        /// <summary>
        /// Gets or Sets DistributeInfo
        /// </summary>
        public DistributeResult DistributeInfo;


        /// <summary>
        /// Get the string presentation of the object
        /// </summary>
        /// <returns>String presentation of the object</returns>
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("class MissionRewardReceiveResponse {\n");
            sb.Append("  CloseTMissions: ").Append(CloseTMissions).Append("\n");
            sb.Append("  OpenTMissions: ").Append(OpenTMissions).Append("\n");
            sb.Append("  DistributeInfo: ").Append(DistributeInfo).Append("\n");
            sb.Append("}\n");
            return sb.ToString();
        }

    }
}
