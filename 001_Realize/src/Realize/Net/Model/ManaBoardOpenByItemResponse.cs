using System;
using System.Text;
using System.Collections.Generic;


namespace Realize.Net.Model
{
    /// <summary>
    /// Reply to a single mana board open paid with items. Its fields match
    /// ManaBoardMultipleOpenByItemResponse, and money is a long.
    /// </summary>
    public class ManaBoardOpenByItemResponse : ResponseModel
    {
        
        /// <summary>
        /// Gets or Sets THero
        /// </summary>
        public THero THero;

        public List<TStackItem> TStackItems;

        public long? InGameMoney;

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
            // A null field leaves its value empty. TStackItems prints as its list type name.
            StringBuilder sb = new StringBuilder();
            sb.Append("class ManaBoardOpenByItemResponse {\n");
            sb.Append("  THero: ").Append(THero).Append("\n");
            sb.Append("  TStackItems: ").Append(TStackItems).Append("\n");
            sb.Append("  InGameMoney: ").Append(InGameMoney).Append("\n");
            sb.Append("  OpenRewards: ").Append(OpenRewards).Append("\n");
            sb.Append("}\n");
            return sb.ToString();
        }

    }
}
