using System;
using System.Linq;
using System.Text;

namespace Realize.Net.Model
{ 
    /// <summary>
    /// Returns the resulting TAccessory. The field shares its type's name, so TAccessory inside
    /// this class means the field.
    /// </summary>
    [Serializable]
    public class AccessoryLimitBreakResponse : ResponseModel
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
            sb.Append("class AccessoryLimitBreakResponse {\n");
            // The nested object's own ToString text goes in as-is, so its lines are not indented
            // under this label.
            sb.Append("  TAccessory: ").Append(TAccessory).Append("\n");
            sb.Append("}\n");
            return sb.ToString();
        }
    }
}
