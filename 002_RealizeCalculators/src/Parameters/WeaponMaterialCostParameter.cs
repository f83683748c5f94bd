/*
 * Input for a weapon skill level-up material cost. It holds the weapon's current level and level
 * cap, optional active and passive skill levels with their optional caps, and an integer base cost
 * with a fractional curve coefficient. Only the two weapon level fields are non-nullable.
 */
using System;

namespace Realize.Calculators.Parameters
{
    public class WeaponMaterialCostParameter
    {
        public int NowLv { get; set; }                        // 武器レベル
        public int MaxLevel { get; set; }                     // 武器レベル上限値
        public Int32? ActiveSkillLevel { get; set; }    // アクティブスキルレベル
        public Int32? PassiveSkillLevel { get; set; }     // パッシブスキルレベル
        public Int32? ActiveSkillMaxLevel { get; set; }        // アクティブスキルレベルマックス
        public Int32? PassiveSkillMaxLevel { get; set; }        // パッシブスキルレベルマックス
        public int MWeaponSkillLvUpMaterialBaseCost { get; set; }   // マスター武器スキルレベルアップ強化素材補正テーブル基礎補正値
        public double MWeaponSkillLvUpMaterialBaseCostUpCurve { get; set; } // マスター武器スキルレベルアップ強化素材補正テーブル基礎補正値カーブ係数
    }
}
