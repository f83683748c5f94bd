/*
 * Input for one passive skill at a given level. It holds the skill type, the current and maximum
 * level, minimum and maximum values for the main and sub effects, a condition ID with its
 * fractional correction, and a multiplication spec and a plus spec as separate doubles.
 */
namespace Realize.Calculators.Parameters
{
    public class PassiveSkillParameter
    {
        public int SkillType { get; set; }                  // パッシブスキルのタイプ
        public int Level { get; set; }                      // 対象スキルのレベル
        public int MaxLevel { get; set; }                   // 対象スキルの最大レベル
        public double MinEffectValue { get; set; }          // 対象スキルの最小効果値
        public double MaxEffectValue { get; set; }          // 対象スキルの最大効果値
        public double MinEffectSubValue { get; set; }       // 対象スキルの最小効果値②
        public double MaxEffectSubValue { get; set; }       // 対象スキルの最大効果値②
        public int MPassiveSkillConditionId { get; set; }   // パッシブスキル条件マスタID
        public double ConditionFixedValue { get; set; }     // パッシブ条件補正値
        public double MultiplicationSpec { get; set; }      // 掛け算スペック
        public double PlusSpec { get; set; }                // 足し算スペック
    }
}
