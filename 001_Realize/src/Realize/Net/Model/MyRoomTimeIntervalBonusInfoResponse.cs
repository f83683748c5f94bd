using System;
using System.Text;


namespace Realize.Net.Model
{
    /// <summary>
    /// Carries only the last interval bonus time. MyRoomHomeInfoResponse has a field with the same
    /// name.
    /// </summary>
    public class MyRoomTimeIntervalBonusInfoResponse : ResponseModel
    {
        
        public DateTime? LastGetTimeIntervalBonusDate;


        /// <summary>
        /// Get the string presentation of the object
        /// </summary>
        /// <returns>String presentation of the object</returns>
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("class MyRoomTimeIntervalBonusInfoResponse {\n");
            sb.Append("  LastGetTimeIntervalBonusDate: ").Append(LastGetTimeIntervalBonusDate).Append("\n");
            sb.Append("}\n");
            return sb.ToString();
        }

    }
}
