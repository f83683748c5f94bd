/*
 * Links a facility skill group to an effect ID and to a condition ID that may be null.
 */
using System;

namespace Realize.Calculators.Parameters
{
    public class MGuildFacilitySkillData
    {
        public int MGuildFacilitySkillGroupId { get; set; }          // マスタギルド施設スキルグループマスタID
        public int MGuildFacilitySkillEffectId { get; set; }         // ギルド施設スキル効果ID
        public Int32? MGuildFacilitySkillConditionId { get; set; }   // マスタギルド施設スキル条件マスタID
    }
}
