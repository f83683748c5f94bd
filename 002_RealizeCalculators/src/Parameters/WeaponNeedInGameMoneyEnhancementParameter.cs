/*
 * Input for the in-game money a weapon enhancement needs: an experience-to-money rate, the level
 * cap and current level, the levels gained, the consumed experience, the experience curve values,
 * and an integer campaign effect value.
 */
namespace Realize.Calculators.Parameters
{
    public class WeaponNeedInGameMoneyEnhancementParameter
    {
        public double GameParameterWeaponExpToInGameMoney { get; set; } // ゲームパラメータマスタ値
        public int MaxLv { get; set; }          // 武器レベル上限値
        public int NowLv { get; set; }          // 武器レベル
        public int LvUpNum { get; set; }        // 生贄レベル上昇数
        public long NowExp { get; set; }        // 生贄経験値
        public long MWeaponMaxExp { get; set; }     // 必要経験値
        public double MWeaponExpCurve { get; set; } // 必要経験値カーブ係数
        public int CampaignEffectValue { get; set; } // キャンペーン効果値
    }
}
