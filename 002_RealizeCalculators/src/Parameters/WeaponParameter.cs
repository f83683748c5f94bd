/*
 * Base stats of one weapon as six integers, with its style ID and its passive skill data.
 */
using System;

namespace Realize.Calculators.Parameters
{
    public class WeaponParameter
    {
        public int BaseVitality { get; set; }                    // 基礎盾値
        public int BaseIntelligence { get; set; }                // 基礎賢さ
        public int BaseAtk { get; set; }                         // 基礎攻撃力
        public int BaseDef { get; set; }                         // 基礎防御力
        public int BaseMAtk { get; set; }                        // 基礎魔法攻撃力
        public int BaseMDef { get; set; }                        // 基礎魔法防御力
        public int MStyleId { get; set; }                        // マスター武器立ち絵マスタID
        /// <summary>
        /// The flag is separate from the ID: MPassiveSkillId is a non-nullable int that reads 0
        /// when unset, and nothing here ties the flag to the ID or to the nullable level.
        /// </summary>
        public bool IsPassiveSkill { get; set; }                 // パッシブスキルを持つかどうか
        public int MPassiveSkillId { get; set; }                 // マスタパッシブスキルマスタID
        public Int32? PassiveSkillLevel { get; set; }            // パッシブスキルレベル
    }
}
