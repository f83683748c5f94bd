using System;
using System.Text;

namespace Realize.Net.Model {
  /// <summary>
  /// Request for hero album info; it has no fields, so sending it needs no arguments.
  /// </summary>
  public class AlbumHeroInfoRequest : RequestModel {
    public AlbumHeroInfoRequest() {
    }

    

    /// <summary>
    /// Get the string presentation of the object
    /// </summary>
    /// <returns>String presentation of the object</returns>
    public override string ToString()  {
      StringBuilder sb = new StringBuilder();
      // The printed text never varies because the request carries no data.
      sb.Append("class AlbumHeroInfoRequest {\n");
      sb.Append("}\n");
      return sb.ToString();
    }

  }
}
