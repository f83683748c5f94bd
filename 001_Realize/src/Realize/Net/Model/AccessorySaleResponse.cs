using System;
using System.Linq;
using System.Text;

namespace Realize.Net.Model
{ 
    /// <summary>
    /// Both money values are long? rather than int?, so amounts beyond the int range fit.
    /// </summary>
    [Serializable]
    public class AccessorySaleResponse : ResponseModel
    {
        /// <summary>
        /// Gets or Sets SaleInGameMoney
        /// </summary>
        public long? SaleInGameMoney;

        /// <summary>
        /// Gets or Sets AfterInGameMoney
        /// </summary>
        public long? AfterInGameMoney;
        
        /// <summary>
        /// Returns the string presentation of the object
        /// </summary>
        /// <returns>String presentation of the object</returns>
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("class AccessorySaleResponse {\n");
            // Nullable longs print as their digits when set and as nothing when null.
            sb.Append("  SaleInGameMoney: ").Append(SaleInGameMoney).Append("\n");
            sb.Append("  AfterInGameMoney: ").Append(AfterInGameMoney).Append("\n");
            sb.Append("}\n");
            return sb.ToString();
        }
    }
}
