/*
 * One luck skill row: a group ID, the luck it needs, and a passive skill ID.
 */
namespace Realize.Calculators.Parameters
{
    public class MAccessoryLuckSkillAllData
    {
        public int MAccessoryLuckSkillGroupId { get; set; }         // マスタアクセサリー幸運スキルグループマスタID
        public int NecessaryLuck { get; set; }                      // 必要幸運
        public int MPassiveSkillId { get; set; }                    // マスタパッシブスキルマスタID
    }
}
