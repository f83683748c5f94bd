/*
 * Output of a hero battle stat calculation: twelve integer stats, followed by four double
 * intermediate values kept beside the final ones.
 */
namespace Realize.Calculators.Results
{
    public class HeroBattleParameterResult
    {

        public int Hp { get; set; }                 // HP値
        public int HpRegene { get; set; }            // HP回復値
        public int Mp { get; set; }                  // MP値
        public int MpRegene { get; set; }            // MP回復値
        public int Atk { get; set; }                 // 攻撃力
        public int Def { get; set; }                 // 防御力
        public int MAtk { get; set; }                // 魔法攻撃力
        public int MDef { get; set; }                // 魔法防御力
        public int Capture { get; set; }             // かわし
        public int MovingSpeed { get; set; }        // 移動速度
        public int CriticalPer { get; set; }        // クリティカル確率
        public int CriticalDmg { get; set; }         // クリティカルダメージ倍率

        /// <summary>
        /// バトルパラメータ算出用中間変数
        /// </summary>
        public double BaseVitality { get; set; }      // 基礎盾値
        /// <summary>
        /// The intermediates are doubles, so they can hold fractions that the int stats cannot.
        /// Only vitality, intelligence, attack and defense have one, and they are named BaseAttack
        /// and BaseDefense here, not BaseAtk and BaseDef as on the inputs.
        /// </summary>
        public double BaseIntelligence { get; set; }   // 基礎賢さ
        public double BaseAttack { get; set; }        // 基礎攻撃力
        public double BaseDefense { get; set; }       // 基礎防御力

    }
}
