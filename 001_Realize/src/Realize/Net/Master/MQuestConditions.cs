/*
 * Holds a Name and a ConditionDetealGroupId; MasterDataCache finds the row by Id.
 */
namespace Realize.Net.Master {
    /// <summary>
    /// クエスト条件テーブルクラス.
    /// </summary>
    public class MQuestConditions {
        #region Accesser

        [EasySQLiteManager.PrimaryKey]
        public int Id { get; set; }
        public string Name { get; set; }
        public int ConditionDetealGroupId { get; set; }

        #endregion Accesser
    }
}
