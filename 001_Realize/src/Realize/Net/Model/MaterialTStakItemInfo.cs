using System;
using System.Text;


namespace Realize.Net.Model
{
    /// <summary>
    /// Names one item stack by TStackItemId and the quantity to use from it.
    /// </summary>
    public class MaterialTStakItemInfo : BaseModel
    {
        
        public int? TStackItemId;

        public int? UseQuantity;


        /// <summary>
        /// Get the string presentation of the object
        /// </summary>
        /// <returns>String presentation of the object</returns>
        public override string ToString()
        {
            // A null id or quantity prints an empty value.
            StringBuilder sb = new StringBuilder();
            sb.Append("class MaterialTStakItemInfo {\n");
            sb.Append("  TStackItemId: ").Append(TStackItemId).Append("\n");
            sb.Append("  UseQuantity: ").Append(UseQuantity).Append("\n");
            sb.Append("}\n");
            return sb.ToString();
        }

    }
}
