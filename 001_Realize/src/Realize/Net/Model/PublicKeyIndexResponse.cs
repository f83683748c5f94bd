using System;
using System.Text;


namespace Realize.Net.Model
{
    /// <summary>
    /// Carries a single PublicKey string. ToString writes it in full, so logging this object logs
    /// the whole key text.
    /// </summary>
    public class PublicKeyIndexResponse : ResponseModel
    {
        
        public string PublicKey;


        /// <summary>
        /// Get the string presentation of the object
        /// </summary>
        /// <returns>String presentation of the object</returns>
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("class PublicKeyIndexResponse {\n");
            sb.Append("  PublicKey: ").Append(PublicKey).Append("\n");
            sb.Append("}\n");
            return sb.ToString();
        }

    }
}
