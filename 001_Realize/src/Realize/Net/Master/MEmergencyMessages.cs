namespace Realize.Net.Master {
    /// <summary>
    /// 緊急連絡テーブルクラス.
    /// </summary>
    public class MEmergencyMessages {
        #region Accesser

        /// <summary>
        /// ID.
        /// </summary>
        [EasySQLiteManager.PrimaryKey]
        public int Id { get; set; }
        /// <summary>
        /// 緊急メッセージ.
        /// </summary>
        public string Message { get; set; }

        #endregion Accesser
    }
}
