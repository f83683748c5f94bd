using System;
using System.Linq;
using System.Text;

namespace Realize.Net.Model
{ 
    /// <summary>
    /// Response carrying one TAccessory. ToString exists for logging and writes one labelled line
    /// per field.
    /// </summary>
    [Serializable]
    public class AccessoryCreateResponse : ResponseModel
    {
        /// <summary>
        /// Gets or Sets TAccessory
        /// </summary>
        public TAccessory TAccessory;
        
        /// <summary>
        /// Returns the string presentation of the object
        /// </summary>
        /// <returns>String presentation of the object</returns>
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("class AccessoryCreateResponse {\n");
            // A null TAccessory appends nothing, so the label is left with an empty value.
            sb.Append("  TAccessory: ").Append(TAccessory).Append("\n");
            sb.Append("}\n");
            return sb.ToString();
        }
    }
}
