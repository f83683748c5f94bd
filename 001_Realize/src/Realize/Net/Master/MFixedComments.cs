namespace Realize.Net.Master {
    /// <summary>
    /// 定型文テーブルクラス.
    /// </summary>
    public class MFixedComments {
        #region Accesser

        /// <summary>
        /// ID.
        /// </summary>
        [EasySQLiteManager.PrimaryKey]
        public int Id { get; set; }
        /// <summary>
        /// 定型文.
        /// </summary>
        public string Comment { get; set; }

        #endregion Accesser
    }
}
