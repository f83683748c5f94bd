/*
 * Weapon level and experience input: two separate max-level fields, the current level, a required
 * experience total stored as a long, its curve coefficient, and the current experience as a
 * double.
 */
namespace Realize.Calculators.Parameters
{
    public class WeaponLevelParameter
    {

        public int TWeaponMaxLv { get; set; }       // 武器レベル上限値
        public int MaxLv { get; set; }              // 武器レベル上限値
        public int NowLv { get; set; }              // 武器レベル
        public long MWeaponMaxExp { get; set; }     // 必要経験値
        public double MWeaponExpCurve { get; set; } // 必要経験値カーブ係数
        public double Exp { get; set; }             // 経験値
    }
}
