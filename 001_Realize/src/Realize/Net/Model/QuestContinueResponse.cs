using System;
using System.Text;


namespace Realize.Net.Model
{
    /// <summary>
    /// Carries only the jewel count after a continue, as an int like ManaJewel in other replies.
    /// </summary>
    public class QuestContinueResponse : ResponseModel
    {
        
        public int? NowManaJewel;


        /// <summary>
        /// Get the string presentation of the object
        /// </summary>
        /// <returns>String presentation of the object</returns>
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("class QuestContinueResponse {\n");
            sb.Append("  NowManaJewel: ").Append(NowManaJewel).Append("\n");
            sb.Append("}\n");
            return sb.ToString();
        }

    }
}
