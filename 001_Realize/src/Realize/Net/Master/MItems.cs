/*
 * Holds an item's type code and icon name, keyed by Id for MasterDataCache lookups.
 */
namespace Realize.Net.Master {
    /// <summary>
    /// アイテムテーブルクラス.
    /// </summary>
    public class MItems {
        #region Accesser

        [EasySQLiteManager.PrimaryKey]
        public int Id { get; set; }
        public int ItemType { get; set; }
        public string IconName { get; set; }

        #endregion Accesser
    }
}
