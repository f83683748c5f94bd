/*
 * Base stats of a single support slot as six integers; their names match the support slot result
 * and the calc input's summed fields.
 */
namespace Realize.Calculators.Parameters
{
    public class SupportSlotParameter
    {
        public int BaseVitality { get; set; }                    // 基礎盾値
        public int BaseIntelligence { get; set; }                // 基礎賢さ
        public int BaseAtk { get; set; }                         // 基礎攻撃力
        public int BaseDef { get; set; }                         // 基礎防御力
        public int BaseMAtk { get; set; }                        // 基礎魔法攻撃力
        public int BaseMDef { get; set; }                        // 基礎魔法防御力
    }
}
