using System;
using System.Text;

namespace Realize.Net.Model {
  /// <summary>
  /// Reply to closing an arena team; it has no fields, so only its type signals the result.
  /// </summary>
  public class ArenaTeamCloseResponse : ResponseModel {
    public ArenaTeamCloseResponse() {
    }

    

    /// <summary>
    /// Returns the string presentation of the instance.
    /// </summary>
    /// <returns>String presentation of the instance.</returns>
    public override string ToString()  {
      StringBuilder sb = new StringBuilder();
      // Output is fixed: the type name followed by an empty body.
      sb.Append("class ArenaTeamCloseResponse {\n");
      sb.Append("}\n");
      return sb.ToString();
    }

  }
}
