/*
 * Holds one weapon slot of a hero. Its two building constructors differ only in whether the weapon
 * is named by master id or by an MWeapons master record, and both pass level and evolution
 * straight to TWeapon.
 */
using System;
using System.Text;
using Realize.Net.Master;
namespace Realize.Net.Model
{
  public class THeroEquipWeapon : BaseModel {
    
    public Nullable<int> Id;
    public Nullable<long> TUserId;
    public Nullable<int> THeroId;
    public Nullable<int> Position;
    public TWeapon TWeapon;

    public THeroEquipWeapon() { }

    /// <summary>
    /// The slot ids and Position stay null, and only TWeapon is set.
    /// </summary>
    public THeroEquipWeapon(int weaponMasterId, int level, bool evolution) : base() {
      TWeapon = new TWeapon(weaponMasterId, level, evolution);
    }

    public THeroEquipWeapon(MWeapons mwpn, int level, bool evolution) : base() {
      TWeapon = new TWeapon(mwpn, level, evolution);
    }

    public override string ToString() {
      var sb = new StringBuilder();
      sb.Append("class THeroEquipWeapon {\n");
      sb.Append("  Id: ").Append(Id).Append("\n");
      sb.Append("  TUserId: ").Append(TUserId).Append("\n");
      sb.Append("  THeroId: ").Append(THeroId).Append("\n");
      sb.Append("  Position: ").Append(Position).Append("\n");
      sb.Append("  TWeapon: ").Append(TWeapon).Append("\n");
      sb.Append("}\n");
      return sb.ToString();
    }
  }
}
