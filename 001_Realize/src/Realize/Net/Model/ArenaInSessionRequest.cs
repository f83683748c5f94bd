using System;
using System.Text;

namespace Realize.Net.Model {
  /// <summary>
  /// Request for arena session state; it has no fields, so every instance is interchangeable.
  /// </summary>
  public class ArenaInSessionRequest : RequestModel {
    public ArenaInSessionRequest() {
    }

    

    /// <summary>
    /// Returns the string presentation of the instance.
    /// </summary>
    /// <returns>String presentation of the instance.</returns>
    public override string ToString()  {
      StringBuilder sb = new StringBuilder();
      // Always prints just the type name and an empty body.
      sb.Append("class ArenaInSessionRequest {\n");
      sb.Append("}\n");
      return sb.ToString();
    }
    
  }
}
