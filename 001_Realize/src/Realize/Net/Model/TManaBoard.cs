/*
 * Ties a user id and a hero id to a mana board hero setting id, holding ids only. ToString prints
 * the four nullable ids and leaves a blank after any label whose value is null.
 */
using System;
using System.Text;
namespace Realize.Net.Model
{
  public class TManaBoard : BaseModel {
    
    public Nullable<int> Id;
    public Nullable<long> TUserId;
    public Nullable<int> THeroId;
    public Nullable<int> MManaBoardHeroSettingId;

    public TManaBoard() { }

    public override string ToString() {
      var sb = new StringBuilder();
      sb.Append("class TManaBoard {\n");
      sb.Append("  Id: ").Append(Id).Append("\n");
      sb.Append("  TUserId: ").Append(TUserId).Append("\n");
      sb.Append("  THeroId: ").Append(THeroId).Append("\n");
      sb.Append("  MManaBoardHeroSettingId: ").Append(MManaBoardHeroSettingId).Append("\n");
      sb.Append("}\n");
      return sb.ToString();
    }
  }
}
