using System;
using System.Text;

namespace Realize.Net.Model {
  /// <summary>
  /// Request to cancel arena random matching; it has no fields, so it names no particular match.
  /// </summary>
  public class ArenaRandomMatchingCancelRequest : RequestModel {
    public ArenaRandomMatchingCancelRequest() {
    }

    

    /// <summary>
    /// Returns the string presentation of the instance.
    /// </summary>
    /// <returns>String presentation of the instance.</returns>
    public override string ToString()  {
      StringBuilder sb = new StringBuilder();
      // The printed form is constant, as there are no fields to append.
      sb.Append("class ArenaRandomMatchingCancelRequest {\n");
      sb.Append("}\n");
      return sb.ToString();
    }

  }
}
