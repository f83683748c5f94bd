using System;
using System.Text;
using System.Collections.Generic;


namespace Realize.Net.Model
{
    /// <summary>
    /// Reply to a multi-position mana board open paid with items. It holds the updated hero, item
    /// stacks, in-game money and the opening rewards.
    /// </summary>
    public class ManaBoardMultipleOpenByItemResponse : ResponseModel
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
            // TStackItems prints as its list type name. THero and OpenRewards print through their
            // own ToString.
            StringBuilder sb = new StringBuilder();
            sb.Append("class ManaBoardMultipleOpenByItemResponse {\n");
            sb.Append("  THero: ").Append(THero).Append("\n");
            sb.Append("  TStackItems: ").Append(TStackItems).Append("\n");
            sb.Append("  InGameMoney: ").Append(InGameMoney).Append("\n");
            sb.Append("  OpenRewards: ").Append(OpenRewards).Append("\n");
            sb.Append("}\n");
            return sb.ToString();
        }

    }
}
