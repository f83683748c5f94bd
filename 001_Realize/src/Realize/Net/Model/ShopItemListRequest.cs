/*
 * A request model with only a parameterless constructor and no properties, whose ToString output
 * never varies between instances.
 */
using System.Text;


namespace Realize.Net.Model {
    public class ShopItemListRequest : RequestModel {
        public ShopItemListRequest() {
        }
        public override string ToString() {
            StringBuilder sb = new StringBuilder();
            sb.Append("class ShopItemListRequest {\n");
            // The output is always these same two lines, whatever the instance state.
            sb.Append("}\n");
            return sb.ToString();
        }
    }
}
