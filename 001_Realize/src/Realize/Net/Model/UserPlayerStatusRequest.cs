using System;
using System.Text;

namespace Realize.Net.Model
{
    /// <summary>
    /// サーバー側へのリクエストモデル
    /// </summary>
    public class UserPlayerStatusRequest : RequestModel
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="UserPlayerStatusRequest" /> class.
        /// </summary>
        public UserPlayerStatusRequest()
        {

        }

        /// <summary>
        /// Get the string presentation of the object
        /// </summary>
        /// <returns>String presentation of the object</returns>
        public override string ToString()
        {
            // The output is fixed at the class name and an empty body because the request carries
            // no fields; new fields will not appear unless appended here.
            var sb = new StringBuilder();
            sb.Append("class UserPlayerStatusRequest {\n");
            sb.Append("}\n");
            return sb.ToString();
        }
    }
}
