using System;
using System.Text;

namespace Realize.Net.Model
{
    /// <summary>
    /// サーバー側へのリクエストモデル
    /// </summary>
    public class UserManaJewelDetailRequest : RequestModel
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="UserManaJewelDetailRequest" /> class.
        /// </summary>
        public UserManaJewelDetailRequest()
        {

        }

        /// <summary>
        /// Get the string presentation of the object
        /// </summary>
        /// <returns>String presentation of the object</returns>
        public override string ToString()
        {
            // No fields exist yet, so every instance prints the same two lines; any field added
            // later has to be appended here by hand to show up.
            var sb = new StringBuilder();
            sb.Append("class UserManaJewelDetailRequest {\n");
            sb.Append("}\n");
            return sb.ToString();
        }
    }
}
