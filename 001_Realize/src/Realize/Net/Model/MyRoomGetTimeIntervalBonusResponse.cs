using System;
using System.Text;


namespace Realize.Net.Model
{
    /// <summary>
    /// Reply for taking the time-interval bonus, carrying the rewards as a DistributeResult. A null
    /// Rewards prints an empty value.
    /// </summary>
    public class MyRoomGetTimeIntervalBonusResponse : ResponseModel
    {
        
        /// <summary>
        /// Gets or Sets Rewards
        /// </summary>
        public DistributeResult Rewards;


        /// <summary>
        /// Get the string presentation of the object
        /// </summary>
        /// <returns>String presentation of the object</returns>
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("class MyRoomGetTimeIntervalBonusResponse {\n");
            sb.Append("  Rewards: ").Append(Rewards).Append("\n");
            sb.Append("}\n");
            return sb.ToString();
        }

    }
}
