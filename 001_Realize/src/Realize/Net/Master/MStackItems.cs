/*
 * Holds a stack item's StackItemType code, found by Id through MasterDataCache.
 */
namespace Realize.Net.Master {
    /// <summary>
    /// スタックアイテムテーブルクラス.
    /// </summary>
    public class MStackItems {
        #region Accesser

        [EasySQLiteManager.PrimaryKey]
        public int Id { get; set; }
        public int StackItemType { get; set; }

        #endregion Accesser
    }
}
