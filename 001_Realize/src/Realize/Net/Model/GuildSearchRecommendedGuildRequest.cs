/*
 * A request model that carries no fields of its own, so its text form is an empty pair of braces.
 */
namespace Realize.Net.Model {
  using System.Text;

  public class GuildSearchRecommendedGuildRequest: RequestModel  {

    public GuildSearchRecommendedGuildRequest() {}

    public override string ToString()  {
      var sb = new StringBuilder();
      sb.Append("class GuildSearchRecommendedGuildRequest {\n");
      sb.Append("}\n");
      return sb.ToString();
    }
  }
}
