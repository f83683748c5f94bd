namespace Realize.Net.Master {
    /// <summary>
    /// 配布表テーブルクラス.
    /// </summary>
    public class MDistributions {
        #region Accesser

        /// <summary>
        /// ID.
        /// </summary>
        [EasySQLiteManager.PrimaryKey]
        public int Id { get; set; }
        /// <summary>
        /// 配布開始日時.
        /// </summary>
        public string DistributeDate { get; set; }
        /// <summary>
        /// Blob名.
        /// </summary>
        public string BlobName { get; set; }
        /// <summary>
        /// 明示的な期間の指定が無い場合のみtrue.
        /// </summary>
        public bool IsIndefinitePeriod { get; set; }
        /// <summary>
        /// 承認前ユーザー作成か.
        /// </summary>
        public bool IsUserCreateDateBeforeApproval { get; set; }

        #endregion Accesser
    }
}
