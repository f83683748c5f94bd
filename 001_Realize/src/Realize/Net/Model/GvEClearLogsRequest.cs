/*
 * A field-free request model whose text form is only its class header and a closing brace.
 */
namespace Realize.Net.Model {
  using System.Text;

  public class GvEClearLogsRequest: RequestModel  {

    public GvEClearLogsRequest() {}
    public override string ToString()  {
      var sb = new StringBuilder();
      sb.Append("class GvEClearLogsRequest {\n");
      sb.Append("}\n");
      return sb.ToString();
    }
  }
}
