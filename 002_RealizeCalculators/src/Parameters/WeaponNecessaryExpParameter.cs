/*
 * Required-experience input: the weapon level cap, the current level, a long experience total and
 * a fractional curve coefficient.
 */
namespace Realize.Calculators.Parameters
{
    public class WeaponNecessaryExpParameter
    {
        public int MaxLv { get; set; }              // 武器レベル上限値
        public int NowLv { get; set; }              // 武器レベル
        public long MWeaponMaxExp { get; set; }     // 必要経験値
        public double MWeaponExpCurve { get; set; } // 必要経験値カーブ係数
    }
}
