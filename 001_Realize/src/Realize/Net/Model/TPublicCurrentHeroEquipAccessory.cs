/*
 * Holds one equipped accessory in public hero data: its master id, its luck and a single passive
 * skill with its level, condition and effect types, and the condition and effect values. Only slot
 * 1 of the passive skill exists here, while the TAccessory set up in THeroEquipAccessory carries
 * three.
 */
using System;
using System.Text;
namespace Realize.Net.Model
{
  public class TPublicCurrentHeroEquipAccessory : BaseModel {
    
    public Nullable<int> MAccessoryId;
    public Nullable<int> MPassiveSkillId_1;
    public Nullable<int> MPassiveSkillLevel_1;
    public Nullable<int> PassiveSkillConditionType_1;
    public Nullable<int> PassiveSkillEffectType_1;
    /// <summary>
    /// The condition and effect values are doubles, so ToString writes them with current-culture
    /// number formatting. For example, 1.5 can appear as "1,5" under a culture with a comma decimal
    /// separator.
    /// </summary>
    public Nullable<Double> ConditionFixedValue_1;
    public Nullable<Double> ConditionValue_1;
    public Nullable<Double> EffectValue_1;
    public Nullable<Double> EffectSubValue_1;
    public Nullable<Double> EffectTimeValue_1;
    public Nullable<Double> ConditionSubValue_1;
    public Nullable<int> Luck;

    public TPublicCurrentHeroEquipAccessory() { }

    public override string ToString() {
      var sb = new StringBuilder();
      sb.Append("class TPublicCurrentHeroEquipAccessory {\n");
      sb.Append("  MAccessoryId: ").Append(MAccessoryId).Append("\n");
      sb.Append("  MPassiveSkillId_1: ").Append(MPassiveSkillId_1).Append("\n");
      sb.Append("  MPassiveSkillLevel_1: ").Append(MPassiveSkillLevel_1).Append("\n");
      sb.Append("  PassiveSkillConditionType_1: ").Append(PassiveSkillConditionType_1).Append("\n");
      sb.Append("  PassiveSkillEffectType_1: ").Append(PassiveSkillEffectType_1).Append("\n");
      sb.Append("  ConditionFixedValue_1: ").Append(ConditionFixedValue_1).Append("\n");
      sb.Append("  ConditionValue_1: ").Append(ConditionValue_1).Append("\n");
      sb.Append("  EffectValue_1: ").Append(EffectValue_1).Append("\n");
      sb.Append("  EffectSubValue_1: ").Append(EffectSubValue_1).Append("\n");
      sb.Append("  EffectTimeValue_1: ").Append(EffectTimeValue_1).Append("\n");
      sb.Append("  ConditionSubValue_1: ").Append(ConditionSubValue_1).Append("\n");
      sb.Append("  Luck: ").Append(Luck).Append("\n");
      sb.Append("}\n");
      return sb.ToString();
    }
  }
}
