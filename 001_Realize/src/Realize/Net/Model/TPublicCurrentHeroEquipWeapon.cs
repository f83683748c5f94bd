/*
 * Holds one equipped weapon in public hero data: its master id, its level, six base stats, its
 * active skill id and level, and an evolution flag. The six stat fields carry the same names as
 * those in TPublicCurrentHero and TPublicCurrentSupportSlotSpec, and ToString lists them in
 * declaration order.
 */
using System;
using System.Text;
namespace Realize.Net.Model
{
  public class TPublicCurrentHeroEquipWeapon : BaseModel {
    
    public Nullable<int> MWeaponId;
    public Nullable<int> Level;
    public Nullable<int> BaseVitality;
    public Nullable<int> BaseIntelligence;
    public Nullable<int> BaseAtk;
    public Nullable<int> BaseDef;
    public Nullable<int> BaseMAtk;
    public Nullable<int> BaseMDef;
    public Nullable<int> MWeaponActiveSkillId;
    public Nullable<int> ActiveSkillLevel;
    /// <summary>
    /// IsEvolution is nullable, so a missing flag stays distinct from false.
    /// </summary>
    public Nullable<Boolean> IsEvolution;

    public TPublicCurrentHeroEquipWeapon() { }

    public override string ToString() {
      var sb = new StringBuilder();
      sb.Append("class TPublicCurrentHeroEquipWeapon {\n");
      sb.Append("  MWeaponId: ").Append(MWeaponId).Append("\n");
      sb.Append("  Level: ").Append(Level).Append("\n");
      sb.Append("  BaseVitality: ").Append(BaseVitality).Append("\n");
      sb.Append("  BaseIntelligence: ").Append(BaseIntelligence).Append("\n");
      sb.Append("  BaseAtk: ").Append(BaseAtk).Append("\n");
      sb.Append("  BaseDef: ").Append(BaseDef).Append("\n");
      sb.Append("  BaseMAtk: ").Append(BaseMAtk).Append("\n");
      sb.Append("  BaseMDef: ").Append(BaseMDef).Append("\n");
      // The skill id and the skill level are printed on separate lines, and each is blank when
      // null.
      sb.Append("  MWeaponActiveSkillId: ").Append(MWeaponActiveSkillId).Append("\n");
      sb.Append("  ActiveSkillLevel: ").Append(ActiveSkillLevel).Append("\n");
      sb.Append("  IsEvolution: ").Append(IsEvolution).Append("\n");
      sb.Append("}\n");
      return sb.ToString();
    }
  }
}
