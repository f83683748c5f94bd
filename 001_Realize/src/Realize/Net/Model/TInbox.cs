/*
 * Describes one inbox entry: the item type, id and quantity, its title and text, weapon-,
 * accessory- and hero-specific attributes, and the receipt and delivery dates. ToString dumps
 * every field, and IconName resolves the icon through the master data cache.
 */
using System;
using System.Text;
using Realize.Net.Master;
namespace Realize.Net.Model
{
  public class TInbox : BaseModel {
    
    public Nullable<int> Id;
    public Nullable<int> ItemType;
    public Nullable<int> ItemId;
    public Nullable<int> Quantity;
    public string Title;
    public string Description;
    public Nullable<int> WeaponLevel;
    public Nullable<int> WeaponActiveSkillId;
    public Nullable<int> WeaponActiveSkillLv;
    public Nullable<int> WeaponPassiveSkillId;
    public Nullable<int> WeaponPassiveSkillLv;
    public Nullable<int> WeaponLimitBreakCount;
    public Nullable<int> AccessoryPassiveSkillId_1;
    public Nullable<int> AccessoryPassiveSkillId_2;
    public Nullable<int> AccessoryPassiveSkillId_3;
    public Nullable<int> AccessoryLuck;
    public Nullable<int> HeroLimitBreakCount;
    public Nullable<Boolean> IsReceipted;
    public Nullable<DateTime> ReceiptedDate;
    public Nullable<DateTime> DeleveryDate;

    public TInbox() { }

    public override string ToString() {
      var sb = new StringBuilder();
      sb.Append("class TInbox {\n");
      sb.Append("  Id: ").Append(Id).Append("\n");
      sb.Append("  ItemType: ").Append(ItemType).Append("\n");
      sb.Append("  ItemId: ").Append(ItemId).Append("\n");
      sb.Append("  Quantity: ").Append(Quantity).Append("\n");
      sb.Append("  Title: ").Append(Title).Append("\n");
      sb.Append("  Description: ").Append(Description).Append("\n");
      sb.Append("  WeaponLevel: ").Append(WeaponLevel).Append("\n");
      sb.Append("  WeaponActiveSkillId: ").Append(WeaponActiveSkillId).Append("\n");
      sb.Append("  WeaponActiveSkillLv: ").Append(WeaponActiveSkillLv).Append("\n");
      sb.Append("  WeaponPassiveSkillId: ").Append(WeaponPassiveSkillId).Append("\n");
      sb.Append("  WeaponPassiveSkillLv: ").Append(WeaponPassiveSkillLv).Append("\n");
      sb.Append("  WeaponLimitBreakCount: ").Append(WeaponLimitBreakCount).Append("\n");
      sb.Append("  AccessoryPassiveSkillId_1: ").Append(AccessoryPassiveSkillId_1).Append("\n");
      sb.Append("  AccessoryPassiveSkillId_2: ").Append(AccessoryPassiveSkillId_2).Append("\n");
      sb.Append("  AccessoryPassiveSkillId_3: ").Append(AccessoryPassiveSkillId_3).Append("\n");
      sb.Append("  AccessoryLuck: ").Append(AccessoryLuck).Append("\n");
      sb.Append("  HeroLimitBreakCount: ").Append(HeroLimitBreakCount).Append("\n");
      sb.Append("  IsReceipted: ").Append(IsReceipted).Append("\n");
      // The DateTime values are formatted by DateTime.ToString, so the text follows the current
      // culture, and a null date leaves the label empty.
      sb.Append("  ReceiptedDate: ").Append(ReceiptedDate).Append("\n");
      sb.Append("  DeleveryDate: ").Append(DeleveryDate).Append("\n");
      sb.Append("}\n");
      return sb.ToString();
    }

    // カスタムメソッド
    public string IconName()
    {
      // Without an ItemId there is nothing to look up, so null is returned before the cache is
      // touched.
      if (!ItemId.HasValue) return null;

      // The lookup always uses the MItems table, whatever ItemType holds, and the nullable ItemId
      // is passed as it stands.
      var item = SingletonMonoBehaviour<MasterDataCache>.Instance
          .Get<MItems>(ItemId);
      // A missing master row also yields null, so callers get null both for an absent id and for
      // an id the cache does not know.
      if (item == null) return null;

      // For example, if ItemId is 5 and the cache returns an MItems row for 5, that row's IconName
      // string is returned as is.
      return item.IconName;
    }
  }
}
