/*
 * A request model holding no data of its own, whose ToString gives the same fixed text on every
 * call.
 */
using System.Text;


namespace Realize.Net.Model {
    public class SupportSlotListRequest : RequestModel {
        public SupportSlotListRequest() {
        }
        public override string ToString() {
            StringBuilder sb = new StringBuilder();
            sb.Append("class SupportSlotListRequest {\n");
            // The body stays empty because this class declares no properties to print.
            sb.Append("}\n");
            return sb.ToString();
        }
    }
}
