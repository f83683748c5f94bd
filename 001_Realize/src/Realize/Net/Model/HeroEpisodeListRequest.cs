/*
 * A request model with no fields. Its ToString result never varies between instances.
 */
namespace Realize.Net.Model {
  using System.Text;

  public class HeroEpisodeListRequest: RequestModel  {

    public HeroEpisodeListRequest() {}
    public override string ToString()  {
      var sb = new StringBuilder();
      sb.Append("class HeroEpisodeListRequest {\n");
      sb.Append("}\n");
      return sb.ToString();
    }
  }
}
