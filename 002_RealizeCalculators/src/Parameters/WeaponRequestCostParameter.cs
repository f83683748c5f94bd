/*
 * Skill level-up base cost input for a weapon: active and passive skill levels and caps, each
 * nullable, plus an integer base value and a fractional curve coefficient.
 */
using System;

namespace Realize.Calculators.Parameters
{
    /// <summary>
    /// 武器のスキルレベルアップ時の必要コスト算出パラメータ
    /// </summary>
    public class WeaponRequestCostParameter
    {
        public Int32? ActiveSkillLevel { get; set; }    // アクティブスキルレベル
        public Int32? PassiveSkillLevel { get; set; }     // パッシブスキルレベル
        public Int32? ActiveSkillMaxLevel { get; set; }        // アクティブスキルレベルマックス
        public Int32? PassiveSkillMaxLevel { get; set; }        // パッシブスキルレベルマックス
        public int MWeaponSkillLvUpBaseCost { get; set; }   // マスター武器スキルレベルアップ補正テーブル基礎補正値
        public double MWeaponSkillLvUpBaseCostUpCurve { get; set; } // マスター武器スキルレベルアップ補正テーブル基礎補正値カーブ係数
    }
}
