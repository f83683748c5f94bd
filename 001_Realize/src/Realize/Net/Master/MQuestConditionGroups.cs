/*
 * Ties a GroupId to a ConditionId with an IsBonus flag; GroupId is not the key, so Get(id) cannot
 * find rows by it.
 */
namespace Realize.Net.Master {
    /// <summary>
    /// クエスト条件グループテーブルクラス.
    /// </summary>
    public class MQuestConditionGroups {
        #region Accesser

        [EasySQLiteManager.PrimaryKey]
        public int Id { get; set; }
        public int GroupId { get; set; }
        public int ConditionId { get; set; }
        public bool IsBonus { get; set; }

        #endregion Accesser
    }
}
