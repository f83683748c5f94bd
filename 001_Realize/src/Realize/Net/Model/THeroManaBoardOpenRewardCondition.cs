/*
 * Links a user and a hero to an acquired mana board open reward setting id, carrying both the ids
 * and the full TUser and THero objects. Nothing here keeps the ids and the objects in agreement.
 */
using System;
using System.Text;
namespace Realize.Net.Model
{
  public class THeroManaBoardOpenRewardCondition : BaseModel {
    
    public Nullable<int> Id;
    public Nullable<long> TUserId;
    public Nullable<int> THeroId;
    public Nullable<int> AcquiredMManaBoardOpenRewardSettingId;
    public TUser TUser;
    public THero THero;

    public THeroManaBoardOpenRewardCondition() { }

    public override string ToString() {
      var sb = new StringBuilder();
      sb.Append("class THeroManaBoardOpenRewardCondition {\n");
      sb.Append("  Id: ").Append(Id).Append("\n");
      sb.Append("  TUserId: ").Append(TUserId).Append("\n");
      sb.Append("  THeroId: ").Append(THeroId).Append("\n");
      sb.Append("  AcquiredMManaBoardOpenRewardSettingId: ")
          .Append(AcquiredMManaBoardOpenRewardSettingId).Append("\n");
      // Nested objects are written through their own ToString, so their blocks start right after
      // the label, and a null one leaves the label empty.
      sb.Append("  TUser: ").Append(TUser).Append("\n");
      sb.Append("  THero: ").Append(THero).Append("\n");
      sb.Append("}\n");
      return sb.ToString();
    }
  }
}
