/*
 * A request model that declares no fields of its own, so a new instance carries only whatever
 * RequestModel supplies.
 */
using System.Text;


namespace Realize.Net.Model {
    public class SecuritKeyGetRequest : RequestModel {
        public SecuritKeyGetRequest() {
        }
        public override string ToString() {
            StringBuilder sb = new StringBuilder();
            sb.Append("class SecuritKeyGetRequest {\n");
            // The braces close empty because this class declares no properties to list.
            sb.Append("}\n");
            return sb.ToString();
        }
    }
}
