/*
 * Holds a style's Name, found by Id through MasterDataCache.Get.
 */
namespace Realize.Net.Master {
    /// <summary>
    /// スタイルテーブルクラス.
    /// </summary>
    public class MStyles {
        #region Accesser

        [EasySQLiteManager.PrimaryKey]
        public int Id { get; set; }
        public string Name { get; set; }

        #endregion Accesser
    }
}
