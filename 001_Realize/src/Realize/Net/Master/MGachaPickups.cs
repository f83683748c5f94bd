/*
 * Row type of the gacha pickup master table; it holds only its Id primary key.
 */
namespace Realize.Net.Master {
    /// <summary>
    /// ガチャピックアップテーブルクラス.
    /// </summary>
    public class MGachaPickups {
        #region Accesser

        [EasySQLiteManager.PrimaryKey]
        public int Id { get; set; }

        #endregion Accesser
    }
}
