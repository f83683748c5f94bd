/*
 * Result of a support slot calculation: six integer base stats with the same names and types as
 * the per-slot input.
 */
namespace Realize.Calculators.Results
{
    public class SupportSlotParameterResult
    {
        public int BaseVitality { get; set; }               // 基礎盾値
        public int BaseIntelligence { get; set; }           // 基礎賢さ
        public int BaseAtk { get; set; }                    // 基礎攻撃力
        public int BaseDef { get; set; }                    // 基礎防御力
        public int BaseMAtk { get; set; }                   // 基礎魔法攻撃力
        public int BaseMDef { get; set; }                   // 基礎魔法防御力
    }
}
