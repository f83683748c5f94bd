/*
 * Pairs a guild facility master ID with a facility level and holds nothing more.
 */
namespace Realize.Calculators.Parameters
{
    public class MGuildFacilityLevelCostData
    {
        public int MGuildFacilityId { get; set; }       // マスタギルド施設マスタID
        public int Level { get; set; }                  // ギルド施設レベル
    }
}
