/*
 * An empty request model derived from RequestModel whose ToString yields a fixed two-line text
 * naming the class.
 */
using System.Text;


namespace Realize.Net.Model {
    public class ShopEventListRequest : RequestModel {
        public ShopEventListRequest() {
        }
        public override string ToString() {
            StringBuilder sb = new StringBuilder();
            sb.Append("class ShopEventListRequest {\n");
            // Nothing sits between the header and closing brace, as no members are declared here.
            sb.Append("}\n");
            return sb.ToString();
        }
    }
}
