/*
 * Holds a condition type code in MQuestConditionTypes, a CertainId and CertainCount pair, and a
 * Description string; Id is the lookup key.
 */
namespace Realize.Net.Master {
    /// <summary>
    /// クエスト条件詳細テーブルクラス.
    /// </summary>
    public class MQuestConditionDeteals {
        #region Accesser

        [EasySQLiteManager.PrimaryKey]
        public int Id { get; set; }
        public int MQuestConditionTypes { get; set; }
        public int CertainId { get; set; }
        public int CertainCount { get; set; }
        public string Description { get; set; }

        #endregion Accesser
    }
}
