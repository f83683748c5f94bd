/*
 * Holds the totals of six base stats across support slots, with no per-slot values, plus an
 * integer application rate.
 */
namespace Realize.Calculators.Parameters
{
    public class SupportSlotCalcParameter
    {
        public int BaseVitalitySum { get; set; }                // 基礎盾値
        public int BaseIntelligenceSum { get; set; }            // 基礎賢さ
        public int BaseAtkSum { get; set; }                     // 基礎攻撃力
        public int BaseDefSum { get; set; }                     // 基礎防御力
        public int BaseMAtkSum { get; set; }                    // 基礎魔法攻撃力
        public int BaseMDefSum { get; set; }                    // 基礎魔法防御力
        /// <summary>
        /// An int, so this rate cannot hold a fractional part.
        /// </summary>
        public int ApplyingRateOfSupportWeaponPerformance { get; set; } // 補助武器性能算出適用割合
    }
}
