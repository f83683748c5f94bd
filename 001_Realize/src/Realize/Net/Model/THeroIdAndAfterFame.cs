/*
 * Pairs a hero-table id with an AfterFame value. Both are nullable, and ToString prints a null one
 * as an empty value after its label.
 */
using System;
using System.Text;
namespace Realize.Net.Model
{
  public class THeroIdAndAfterFame : BaseModel {
    
    public Nullable<int> THeroId;
    public Nullable<int> AfterFame;

    public THeroIdAndAfterFame() { }

    public override string ToString() {
      var sb = new StringBuilder();
      sb.Append("class THeroIdAndAfterFame {\n");
      sb.Append("  THeroId: ").Append(THeroId).Append("\n");
      sb.Append("  AfterFame: ").Append(AfterFame).Append("\n");
      sb.Append("}\n");
      return sb.ToString();
    }
  }
}
