using System;
using System.Text;

namespace Realize.Net.Model
{
    /// <summary>
    /// サーバー側からのレスポンスモデル
    /// </summary>
    public class UserLoginResponse : ResponseModel
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="UserLoginResponse" /> class.
        /// </summary>
        public UserLoginResponse()
        {

        }

        /// <summary>
        /// Get the string presentation of the object
        /// </summary>
        /// <returns>String presentation of the object</returns>
        public override string ToString()
        {
            // The class has no fields, so the text is always just the class name in braces, "class
            // UserLoginResponse {\n}\n", and never varies between instances.
            var sb = new StringBuilder();
            sb.Append("class UserLoginResponse {\n");
            sb.Append("}\n");
            return sb.ToString();
        }
    }
}
