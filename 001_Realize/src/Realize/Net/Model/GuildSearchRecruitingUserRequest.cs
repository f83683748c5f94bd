/*
 * A request model without fields. Its only behaviour is a fixed text form.
 */
namespace Realize.Net.Model {
  using System.Text;

  public class GuildSearchRecruitingUserRequest: RequestModel  {

    public GuildSearchRecruitingUserRequest() {}
    /// <summary>
    /// The result is always the same two newline-terminated lines.
    /// </summary>
    public override string ToString()  {
      var sb = new StringBuilder();
      sb.Append("class GuildSearchRecruitingUserRequest {\n");
      sb.Append("}\n");
      return sb.ToString();
    }
  }
}
