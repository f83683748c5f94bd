using System;
using System.Text;

namespace Realize.Net.Model {
  /// <summary>
  /// Reply to cancelling arena random matching; it has no fields, so only its type signals the
  /// result.
  /// </summary>
  public class ArenaRandomMatchingCancelResponse : ResponseModel {
    public ArenaRandomMatchingCancelResponse() {
    }

    

    /// <summary>
    /// Returns the string presentation of the instance.
    /// </summary>
    /// <returns>String presentation of the instance.</returns>
    public override string ToString()  {
      StringBuilder sb = new StringBuilder();
      // Prints only the type name; there are no fields to show.
      sb.Append("class ArenaRandomMatchingCancelResponse {\n");
      sb.Append("}\n");
      return sb.ToString();
    }

  }
}
