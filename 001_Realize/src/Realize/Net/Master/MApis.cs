namespace Realize.Net.Master {
    /// <summary>
    /// API管理テーブルクラス.
    /// </summary>
    public class MApis {
        #region Accesser

        /// <summary>
        /// ID.
        /// </summary>
        [EasySQLiteManager.PrimaryKey]
        public int Id { get; set; }
        /// <summary>
        /// パス.
        /// </summary>
        public string UrlPath { get; set; }
        /// <summary>
        /// ログイン認証の必要性.
        /// </summary>
        public bool NeedsLoginAuthorize { get; set; }
        /// <summary>
        /// バージョンチェックの必要性.
        /// </summary>
        public bool NeedsVersionCheck { get; set; }
        /// <summary>
        /// セキュリティキー認証の必要性.
        /// </summary>
        public bool NeedsSecurityKeyAuthorization { get; set; }
        /// <summary>
        /// ウェブ側のログイン認証の必要性.
        /// </summary>
        public bool NeedsWebLoginAuthorize { get; set; }
        /// <summary>
        /// 流入許可確認の必要性.
        /// </summary>
        public bool NeedsInfluxPermitConfirmation { get; set; }
        /// <summary>
        ///  リクエストキャッシュ時間.
        /// </summary>
        public int RequestCacheTime { get; set; }
        /// <summary>
        /// API集計情報アセンブリID.
        /// </summary>
        public int MKpiAssmblyId { get; set; }
        /// <summary>
        /// API名称.
        /// </summary>
        public string ApiName { get; set; }
        /// <summary>
        /// 通信種別.
        /// </summary>
        public bool IsPhotonOnly { get; set; }
        /// <summary>
        /// レスポンスの署名確認の必要性.
        /// </summary>
        public bool NeedsResponseSignature { get; set; }
        /// <summary>
        /// 通信遅延時間（秒）.
        /// </summary>
        public int RequestDelayTime { get; set; }

        #endregion Accesser
    }
}
