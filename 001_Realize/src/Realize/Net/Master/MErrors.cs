/*
 * Row type of the error master table. It is keyed by Id and holds an ErrorCode string and a Type
 * number.
 */
namespace Realize.Net.Master {
    /// <summary>
    /// エラーテーブルクラス.
    /// </summary>
    public class MErrors {
        #region Accesser

        [EasySQLiteManager.PrimaryKey]
        public int Id { get; set; }
        public string ErrorCode { get; set; }
        public int Type { get; set; }

        #endregion Accesser
    }
}
