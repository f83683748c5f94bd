/*
 * Holds a quest's condition group id and three reward group ids in columns numbered _1 to _3; only
 * Id is the lookup key.
 */
namespace Realize.Net.Master {
    /// <summary>
    /// クエストテーブルクラス.
    /// </summary>
    public class MQuests {
        #region Accesser

        [EasySQLiteManager.PrimaryKey]
        public int Id { get; set; }
        public int MQuestConditionGroupId { get; set; }
        public int ClearBonusMQuestRewardGroupId_1 { get; set; }
        public int ClearBonusMQuestRewardGroupId_2 { get; set; }
        public int ClearBonusMQuestRewardGroupId_3 { get; set; }

        #endregion Accesser
    }
}
