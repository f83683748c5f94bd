using System;
using System.Text;

namespace Realize.Net.Model
{
    /// <summary>
    /// サーバー側へのリクエストモデル
    /// </summary>
    public class UserSupportRequestInfoRequest : RequestModel
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="UserSupportRequestInfoRequest" /> class.
        /// </summary>
        public UserSupportRequestInfoRequest()
        {

        }

        /// <summary>
        /// Get the string presentation of the object
        /// </summary>
        /// <returns>String presentation of the object</returns>
        public override string ToString()
        {
            // Every instance prints the same two lines, since the request has no fields; add an
            // Append line per field if any are introduced.
            var sb = new StringBuilder();
            sb.Append("class UserSupportRequestInfoRequest {\n");
            sb.Append("}\n");
            return sb.ToString();
        }
    }
}
