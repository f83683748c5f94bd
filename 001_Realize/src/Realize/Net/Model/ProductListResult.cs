using System;
using System.Text;


namespace Realize.Net.Model
{
    /// <summary>
    /// Pairs an in-app product with PurchasabilityDate. The date prints in the current culture's
    /// format, and a null date prints an empty value.
    /// </summary>
    public class ProductListResult : BaseModel
    {
        
        /// <summary>
        /// Gets or Sets MInAppProduct
        /// </summary>
        public MInAppProduct MInAppProduct;

        public DateTime? PurchasabilityDate;


        /// <summary>
        /// Get the string presentation of the object
        /// </summary>
        /// <returns>String presentation of the object</returns>
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("class ProductListResult {\n");
            sb.Append("  MInAppProduct: ").Append(MInAppProduct).Append("\n");
            sb.Append("  PurchasabilityDate: ").Append(PurchasabilityDate).Append("\n");
            sb.Append("}\n");
            return sb.ToString();
        }

    }
}
