/*
 * Links a guild facility ID to its facility skill group ID.
 */
namespace Realize.Calculators.Parameters
{
    public class MGuildFacilityData
    {
        public int Id { get; set; }                                     // ギルド施設マスタID
        public int MGuildFacilitySkillGroupId { get; set; }             // マスタギルド施設スキルグループマスタID
    }
}
