/*
 * Mutable input record that describes one hero's master stats for a calculation and has no
 * behaviour of its own. Integer base values sit beside double curve coefficients. The curve group
 * also covers HP, HP regeneration, MP and MP regeneration, which have no base property here. The
 * remaining properties give the hero's role ID and the accessory and passive skill IDs tied to a
 * motif accessory set.
 */
using System;

namespace Realize.Calculators.Parameters
{
    public class HeroParameter
    {
        /// <summary>
        /// Base stats are whole numbers; vitality and intelligence have a base value but no curve
        /// coefficient in this class.
        /// </summary>
        public int BaseVitality { get; set; }                    // 基礎盾値
        public int BaseIntelligence { get; set; }                // 基礎賢さ
        public int BaseAtk { get; set; }                         // 基礎攻撃力
        public int BaseDef { get; set; }                         // 基礎防御力
        public int BaseMAtk { get; set; }                        // 基礎魔法攻撃力
        public int BaseMDef { get; set; }                        // 基礎魔法防御力
        public int BaseCapture { get; set; }                     // 基礎かわし
        public int BaseMovingSpeed { get; set; }                 // 基礎移動速度
        public int BaseCriticalPer { get; set; }                 // 基礎クリティカル確率
        public int BaseCriticalDmg { get; set; }                 // 基礎クリティカルダメージ倍率
        public double HpCurve { get; set; }                      // HP値カーブ係数
        public double HpRegeneCurve { get; set; }                // HP回復値カーブ係数
        public double MpCurve { get; set; }                      // MP値カーブ係数
        public double MpRegeneCurve { get; set; }                // MP回復値カーブ係数
        public double AtkCurve { get; set; }                     // 攻撃力カーブ係数
        public double DefCurve { get; set; }                     // 防御力カーブ係数
        public double MAtkCurve { get; set; }                    // 魔法攻撃力カーブ係数
        public double MDefCurve { get; set; }                    // 魔法防御力カーブ係数
        public double CaptureCurve { get; set; }                 // かわしカーブ係数
        public double MovingSpeedCurve { get; set; }             // 移動速度カーブ係数
        public double CriticalPerCurve { get; set; }             // クリティカル確率カーブ係数
        public double CriticalDmgCurve { get; set; }             // クリティカルダメージ倍率カーブ係数
        public int MRoleId { get; set; }                         // ロールのマスタID
        /// <summary>
        /// The three motif accessory IDs are nullable, so a hero can name fewer than three of them
        /// or none.
        /// </summary>
        public Int32? MotifMAccessoryId_1 { get; set; }          // モチーフアクセサリーマスタID1
        public Int32? MotifMAccessoryId_2 { get; set; }          // モチーフアクセサリーマスタID2
        public Int32? MotifMAccessoryId_3 { get; set; }          // モチーフアクセサリーマスタID3
        /// <summary>
        /// Nullable, so no full-set passive skill ID need be given.
        /// </summary>
        public Int32? MotifAccessoryAllSetMPassiveSkillId { get; set; } // モチーフアクセサリーフルセット時マスタパッシブスキルマスタID
        /// <summary>
        /// The three hero-and-motif-set passive skill IDs are independent nullable slots; any of
        /// them can be null without the others.
        /// </summary>
        public Int32? HeroAndMotifAccessoryAllSetMPassiveSkillId_1 { get; set; } // マスターヒーローマスタとモチーフアクセサリーフルセットボーナスマスタ条件一致ID
        public Int32? HeroAndMotifAccessoryAllSetMPassiveSkillId_2 { get; set; } // マスターヒーローマスタとモチーフアクセサリーフルセットボーナスマスタ条件一致ID
        public Int32? HeroAndMotifAccessoryAllSetMPassiveSkillId_3 { get; set; } // マスターヒーローマスタとモチーフアクセサリーフルセットボーナスマスタ条件一致ID

    }
}
