using System;
using System.Text;


namespace Realize.Net.Model
{
    /// <summary>
    /// Carries only a team id. TeamId is a long, so ids above int.MaxValue fit.
    /// </summary>
    public class MultiplayNotificationRequest : RequestModel
    {
        
        public long? TeamId;


        /// <summary>
        /// Get the string presentation of the object
        /// </summary>
        /// <returns>String presentation of the object</returns>
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("class MultiplayNotificationRequest {\n");
            sb.Append("  TeamId: ").Append(TeamId).Append("\n");
            sb.Append("}\n");
            return sb.ToString();
        }

    }
}
