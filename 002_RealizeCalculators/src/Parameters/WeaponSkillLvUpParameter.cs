/*
 * Describes a weapon skill level-up by pairing a target weapon with a material weapon. Each side
 * has its level and cap, nullable active and passive skill levels with their caps, and a rarity
 * correction. One shared skill inheritance correction completes the input.
 */
using System;

namespace Realize.Calculators.Parameters
{
    public class WeaponSkillLvUpParameter
    {
        public int TargetLevel { get; set; }        // 武器レベル
        public int TargetMaxLevel { get; set; }     // 武器レベル上限値
        public Int32? TargetActiveSkillLevel { get; set; }    // アクティブスキルレベル
        public Int32? TargetActiveSkillMaxLevel { get; set; }        // アクティブスキルレベルマックス
        public Int32? TargetPassiveSkillLevel { get; set; }     // パッシブスキルレベル
        public Int32? TargetPassiveSkillMaxLevel { get; set; }        // パッシブスキルレベルマックス
        public double TargetRareCorrecting { get; set; }    // レア度補正値
        /// <summary>
        /// The material fields mirror the target fields one to one and differ only in their prefix.
        /// </summary>
        public int MaterialLevel { get; set; }      // 素材武器レベル
        public int MaterialMaxLevel { get; set; }   // 素材武器レベルMax
        public Int32? MaterialActiveSkillLevel { get; set; }    // アクティブスキルレベル
        public Int32? MaterialActiveSkillMaxLevel { get; set; }        // アクティブスキルレベルマックス
        public Int32? MaterialPassiveSkillLevel { get; set; }     // パッシブスキルレベル
        public Int32? MaterialPassiveSkillMaxLevel { get; set; }        // パッシブスキルレベルマックス
        public double MaterialRareCorrecting { get; set; }  // レア度補正値
        /// <summary>
        /// The one value that is not split between the target and the material.
        /// </summary>
        public double SkillInheritanceCorrecting { get; set; }  // スキル継承補正値
    }
}
