/*
 * Holds one guild facility skill: a condition type and a condition value that may each be null, an
 * effect type, and a fractional effect value.
 */
using System;

namespace Realize.Calculators.Parameters
{
    public class GuildFacilitySkillParameter
    {
        public Int32? SkillConditionType { get; set; }         // ギルド施設スキル条件タイプ
        public Int32? SkillConditionValue { get; set; }        // ギルド施設スキル条件値
        public int SkillEffectType { get; set; }               // ギルド施設スキル効果タイプ
        public double EffectValue { get; set; }                // 適用値
    }
}
