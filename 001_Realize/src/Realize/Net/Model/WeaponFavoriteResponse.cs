using System;
using System.Text;

namespace Realize.Net.Model
{
    /// <summary>
    /// サーバー側からのレスポンスモデル
    /// </summary>
    public class WeaponFavoriteResponse : ResponseModel
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="WeaponFavoriteResponse" /> class.
        /// </summary>
        public WeaponFavoriteResponse()
        {

        }

        /// <summary>
        /// Get the string presentation of the object
        /// </summary>
        /// <returns>String presentation of the object</returns>
        public override string ToString()
        {
            // The response defines no fields, so this always yields the class name and empty
            // braces; fields added later need their own Append lines.
            var sb = new StringBuilder();
            sb.Append("class WeaponFavoriteResponse {\n");
            sb.Append("}\n");
            return sb.ToString();
        }
    }
}
