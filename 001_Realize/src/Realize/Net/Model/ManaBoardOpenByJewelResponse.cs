using System;
using System.Text;


namespace Realize.Net.Model
{
    /// <summary>
    /// Jewel-paid counterpart of ManaBoardOpenByItemResponse. It reports ManaJewel instead of item
    /// stacks and money.
    /// </summary>
    public class ManaBoardOpenByJewelResponse : ResponseModel
    {
        
        /// <summary>
        /// Gets or Sets THero
        /// </summary>
        public THero THero;

        /// <summary>
        /// ManaJewel is an int here, while the item-paid replies carry InGameMoney as a long.
        /// </summary>
        public int? ManaJewel;

        /// <summary>
        /// Gets or Sets OpenRewards
        /// </summary>
        public DistributeResult OpenRewards;


        /// <summary>
        /// Get the string presentation of the object
        /// </summary>
        /// <returns>String presentation of the object</returns>
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("class ManaBoardOpenByJewelResponse {\n");
            sb.Append("  THero: ").Append(THero).Append("\n");
            sb.Append("  ManaJewel: ").Append(ManaJewel).Append("\n");
            sb.Append("  OpenRewards: ").Append(OpenRewards).Append("\n");
            sb.Append("}\n");
            return sb.ToString();
        }

    }
}
