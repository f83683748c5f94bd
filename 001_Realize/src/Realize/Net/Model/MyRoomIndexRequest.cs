using System;
using System.Text;


namespace Realize.Net.Model
{
    /// <summary>
    /// Sends the device token and its type as separate fields. The token string is printed verbatim
    /// by ToString.
    /// </summary>
    public class MyRoomIndexRequest : RequestModel
    {
        
        public int? DeviceTokenType;

        public string DeviceToken;


        /// <summary>
        /// Get the string presentation of the object
        /// </summary>
        /// <returns>String presentation of the object</returns>
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("class MyRoomIndexRequest {\n");
            sb.Append("  DeviceTokenType: ").Append(DeviceTokenType).Append("\n");
            sb.Append("  DeviceToken: ").Append(DeviceToken).Append("\n");
            sb.Append("}\n");
            return sb.ToString();
        }

    }
}
