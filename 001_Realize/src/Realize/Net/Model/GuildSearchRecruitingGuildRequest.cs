/*
 * A request model that carries no fields of its own, so its text form is just a header and brace.
 */
namespace Realize.Net.Model {
  using System.Text;

  public class GuildSearchRecruitingGuildRequest: RequestModel  {

    public GuildSearchRecruitingGuildRequest() {}

    /// <summary>
    /// The result is always the same two newline-terminated lines, because no field exists to add
    /// between them.
    /// </summary>
    public override string ToString()  {
      var sb = new StringBuilder();
      sb.Append("class GuildSearchRecruitingGuildRequest {\n");
      sb.Append("}\n");
      return sb.ToString();
    }
  }
}
