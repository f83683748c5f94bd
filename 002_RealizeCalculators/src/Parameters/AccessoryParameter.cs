/*
 * Mutable data holder for one accessory, with no logic or validation of its own.
 */
using System;

namespace Realize.Calculators.Parameters
{
    public class AccessoryParameter
    {
        public int MAccessoryId { get; set; }                   // マスタアクセサリーマスタID
        /// <summary>
        /// Skill slots 1 to 3 are separate nullable IDs and levels, and nothing here keeps a slot's
        /// ID and level both set or both null.
        /// </summary>
        public Int32? MPassiveSkillId_1 { get; set; }           // マスタパッシブスキルマスタID
        public Int32? MPassiveSkillId_2 { get; set; }           // マスタパッシブスキルマスタID
        public Int32? MPassiveSkillId_3 { get; set; }           // マスタパッシブスキルマスタID
        public Int32? PassiveSkillLevel_1 { get; set; }         // パッシブスキルLv
        public Int32? PassiveSkillLevel_2 { get; set; }         // パッシブスキルLv
        public Int32? PassiveSkillLevel_3 { get; set; }         // パッシブスキルLv
        public int MAccessoryLuckSkillGroupId { get; set; }     // マスタアクセサリー幸運スキルグループマスタID
        public int Luck { get; set; }                           // 幸運
    }
}
