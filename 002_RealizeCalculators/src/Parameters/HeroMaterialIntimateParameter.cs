/*
 * Holds one hero used as material: its master hero ID, a fractional rarity correction and an
 * integer level.
 */
namespace Realize.Calculators.Parameters
{
    public class HeroMaterialIntimateParameter
    {
        public int MHeroId { get; set; }                    // マスタヒーローマスタID
        public double HeroCompositionRareRate { get; set; } // ヒーロー合成時レア度補正
        public int Level { get; set; }                      // 存在素材親密度レベル
    }
}
