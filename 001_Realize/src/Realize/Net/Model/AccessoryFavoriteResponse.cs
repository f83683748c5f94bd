using System;
using System.Text;

namespace Realize.Net.Model {
  /// <summary>
  /// Reply for marking an accessory as favourite; it has no fields, so only its type conveys the
  /// outcome.
  /// </summary>
  public class AccessoryFavoriteResponse : ResponseModel {
    public AccessoryFavoriteResponse() {
    }

    

    /// <summary>
    /// Returns the string presentation of the instance.
    /// </summary>
    /// <returns>String presentation of the instance.</returns>
    public override string ToString()  {
      StringBuilder sb = new StringBuilder();
      // Output is always the same two lines, since there are no members to list.
      sb.Append("class AccessoryFavoriteResponse {\n");
      sb.Append("}\n");
      return sb.ToString();
    }
    
  }
}
