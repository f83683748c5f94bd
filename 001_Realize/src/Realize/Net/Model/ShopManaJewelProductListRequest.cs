/*
 * A request model adding nothing to RequestModel except a ToString override that returns the class
 * name inside empty braces.
 */
using System.Text;


namespace Realize.Net.Model {
    public class ShopManaJewelProductListRequest : RequestModel {
        public ShopManaJewelProductListRequest() {
        }
        public override string ToString() {
            StringBuilder sb = new StringBuilder();
            sb.Append("class ShopManaJewelProductListRequest {\n");
            // With no properties declared here, the closing brace follows the header line
            // directly.
            sb.Append("}\n");
            return sb.ToString();
        }
    }
}
