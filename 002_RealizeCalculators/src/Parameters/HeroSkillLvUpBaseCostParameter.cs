/*
 * Input for a hero skill level-up base cost: three active skill levels, the hero skill level and
 * its maximum, the hero level, a summed skill level cap, and an integer base cost with a
 * fractional curve coefficient.
 */
namespace Realize.Calculators.Parameters
{
    public class HeroSkillLvUpBaseCostParameter
    {
        public int ActiveSkillLevel_1 { get; set; }             // アクティブスキル①レベル
        public int ActiveSkillLevel_2 { get; set; }             // アクティブスキル②レベル
        public int ActiveSkillLevel_3 { get; set; }             // アクティブスキル③レベル
        public int HeroSkillLevel { get; set; }                 // ヒーロースキルのレベル
        public int Level { get; set; }                          // 対象ヒーローのレベル
        public int MaxActiveSkillLvSum { get; set; }            // 全スキルミックスレベル合計
        public int HeroSkillMaxLevel { get; set; }              // ヒーロースキルレベルMax
        public int SkillLvUpBaseCost { get; set; }              // スキルレベルアップ基礎補正値
        public double SkillLvUpBaseCostUpCurve { get; set; }    // スキルレベルアップ基礎補正値カーブ係数
    }
}
