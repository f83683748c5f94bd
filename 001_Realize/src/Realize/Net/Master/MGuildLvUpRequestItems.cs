/*
 * Holds rows of an Id key, a stack-item id and a long Quantity, one item per row.
 */
namespace Realize.Net.Master {
    /// <summary>
    /// ギルドレベルアップ必要アイテムテーブルクラス.
    /// </summary>
    public class MGuildLvUpRequestItems {
        #region Accesser

        [EasySQLiteManager.PrimaryKey]
        public int Id { get; set; }
        public int MStackItemId { get; set; }
        public long Quantity { get; set; }

        #endregion Accesser
    }
}
