/*
 * Holds the six base stats of the support slot, the same set that TPublicCurrentHeroEquipWeapon
 * carries. ToString prints them in the order BaseVitality, BaseIntelligence, BaseAtk, BaseDef,
 * BaseMAtk, BaseMDef, matching the weapon class.
 */
using System;
using System.Text;
namespace Realize.Net.Model
{
  public class TPublicCurrentSupportSlotSpec : BaseModel {
    
    public Nullable<int> BaseVitality;
    public Nullable<int> BaseIntelligence;
    public Nullable<int> BaseAtk;
    public Nullable<int> BaseDef;
    public Nullable<int> BaseMAtk;
    public Nullable<int> BaseMDef;

    public TPublicCurrentSupportSlotSpec() { }

    public override string ToString() {
      var sb = new StringBuilder();
      sb.Append("class TPublicCurrentSupportSlotSpec {\n");
      sb.Append("  BaseVitality: ").Append(BaseVitality).Append("\n");
      sb.Append("  BaseIntelligence: ").Append(BaseIntelligence).Append("\n");
      sb.Append("  BaseAtk: ").Append(BaseAtk).Append("\n");
      sb.Append("  BaseDef: ").Append(BaseDef).Append("\n");
      sb.Append("  BaseMAtk: ").Append(BaseMAtk).Append("\n");
      sb.Append("  BaseMDef: ").Append(BaseMDef).Append("\n");
      sb.Append("}\n");
      return sb.ToString();
    }
  }
}
