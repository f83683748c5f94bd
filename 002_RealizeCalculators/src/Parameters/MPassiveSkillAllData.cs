/*
 * Flattened row that joins a passive skill's master values with its condition ID.
 */
namespace Realize.Calculators.Parameters
{
    public class MPassiveSkillAllData
    {

        /// パッシブスキルマスタ
        public int MPassiveSkillId { get; set; }            // マスタパッシブスキルマスタID
        /// <summary>
        /// These names match the passive skill input, which also has a current level and two spec
        /// values that this row does not have.
        /// </summary>
        public int SkillType { get; set; }                  // パッシブスキルタイプ
        public int MaxLevel { get; set; }                   // 最大レベル
        /// <summary>
        /// The effect values, sub values and condition correction are doubles, so each minimum and
        /// maximum can be fractional.
        /// </summary>
        public double MinEffectValue { get; set; }          // 効果値(MIN)
        public double MaxEffectValue { get; set; }          // 効果値(MAX)
        public double MinEffectSubValue { get; set; }       // パッシブスキル効果補正値(下)
        public double MaxEffectSubValue { get; set; }       // パッシブスキル効果補正値(上)
        public double ConditionFixedValue { get; set; }     // パッシブ条件補正値

        // パッシブスキル条件マスタ
        public int MPassiveSkillConditionId { get; set; }   // パッシブスキル条件マスタID

    }
}
