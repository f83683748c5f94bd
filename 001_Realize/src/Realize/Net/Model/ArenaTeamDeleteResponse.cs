using System.Text;

namespace Realize.Net.Model {
  /// <summary>
  ///  Response model for ArenaTeam API \&quot;delete_arena_team\&quot;
  ///  Responses for ArenaTeam API \&quot;delete_arena_team\&quot;
  /// </summary>
  public class ArenaTeamDeleteResponse : ResponseModel {

    public ArenaTeamDeleteResponse() {
    }

    /// <summary>
    /// Output stays fixed because this request declares no fields to print.
    /// </summary>
    public override string ToString() {
      StringBuilder sb = new StringBuilder();
      // Prints only the class name inside braces, since this response declares no fields; each
      // line ends with a newline.
      sb.Append("class ArenaTeamDeleteResponse {\n");
      sb.Append("}\n");
      return sb.ToString();
    }
  }
}
