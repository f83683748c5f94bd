using System.Text;

namespace Realize.Net.Model {
  /// <summary>
  ///  Request model for ArenaTeam API \&quot;delete_arena_team\&quot;
  ///  Requests for ArenaTeam API \&quot;delete_arena_team\&quot;
  /// </summary>
  public class ArenaTeamRequest : RequestModel {

    public ArenaTeamRequest() {
    }

    public override string ToString() {
      StringBuilder sb = new StringBuilder();
      sb.Append("class ArenaTeamRequest {\n");
      sb.Append("}\n");
      return sb.ToString();
    }
  }
}
