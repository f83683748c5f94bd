/*
 * One facility skill condition row: an ID, a required condition type, and a condition value that
 * may be null.
 */
using System;

namespace Realize.Calculators.Parameters
{
    public class MGuildFacilitySkillConditionData
    {
        public int Id { get; set; }                             // ギルド施設スキル条件マスタ
        public int GuildFacilitySkillConditionType { get; set; }       // ギルド施設スキル条件タイプ
        public Int32? GuildFacilitySkillConditionValue { get; set; }   // ギルド施設スキル条件値
    }
}
