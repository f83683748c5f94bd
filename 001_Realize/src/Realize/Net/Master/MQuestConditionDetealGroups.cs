/*
 * Holds link rows: many rows may share a GroupId, and each carries one MQuestConditionDetealId.
 */
namespace Realize.Net.Master {
    /// <summary>
    /// クエスト条件詳細グループテーブルクラス.
    /// </summary>
    public class MQuestConditionDetealGroups {
        #region Accesser

        [EasySQLiteManager.PrimaryKey]
        public int Id { get; set; }
        public int GroupId { get; set; }
        public int MQuestConditionDetealId { get; set; }

        #endregion Accesser
    }
}
