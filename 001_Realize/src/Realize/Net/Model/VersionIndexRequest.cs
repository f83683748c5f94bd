using System;
using System.Text;

namespace Realize.Net.Model
{
    /// <summary>
    /// サーバー側へのリクエストモデル
    /// </summary>
    public class VersionIndexRequest : RequestModel
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="VersionIndexRequest" /> class.
        /// </summary>
        public VersionIndexRequest()
        {

        }

        /// <summary>
        /// Get the string presentation of the object
        /// </summary>
        /// <returns>String presentation of the object</returns>
        public override string ToString()
        {
            // Without fields the string is constant, "class VersionIndexRequest {\n}\n", so two
            // instances cannot be told apart from it.
            var sb = new StringBuilder();
            sb.Append("class VersionIndexRequest {\n");
            sb.Append("}\n");
            return sb.ToString();
        }
    }
}
