/*
 * Input for a hero skill level-up material cost. It has the same skill levels, skill caps and hero
 * level as the base-cost input, and it uses a material base cost and its curve coefficient in
 * place of the plain ones.
 */
namespace Realize.Calculators.Parameters
{
    public class HeroSkillLvUpMaterialCostParameter
    {
        public int ActiveSkillLevel_1 { get; set; }               // アクティブスキル①レベル
        public int ActiveSkillLevel_2 { get; set; }               // アクティブスキル②レベル
        public int ActiveSkillLevel_3 { get; set; }               // アクティブスキル③レベル
        public int HeroSkillLevel { get; set; }                   // ヒーロースキルのレベル
        public int Level { get; set; }                            // 対象ヒーローのレベル
        /// <summary>
        /// Unlike the base-cost input, this class also carries the hero's level cap next to the
        /// current level.
        /// </summary>
        public int MaxLevel { get; set; }                         // ヒーローのレベル上限値
        public int MaxActiveSkillLvSum { get; set; }              // 全スキルミックスレベル合計
        public int HeroSkillMaxLevel { get; set; }                // ヒーロースキルレベルMax
        public int SkillLvUpMaterialBaseCost { get; set; }        // スキルレベルアップ強化素材基礎補正値
        public double SkillLvUpMaterialBaseCostUpCurve { get; set; }  // スキルレベルアップ強化素材基礎補正値カーブ係数
    }
}
