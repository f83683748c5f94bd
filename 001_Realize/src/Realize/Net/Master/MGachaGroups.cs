namespace Realize.Net.Master {
    /// <summary>
    /// ガチャグループテーブルクラス.
    /// </summary>
    public class MGachaGroups {
        #region Accesser

        /// <summary>
        /// ID.
        /// </summary>
        [EasySQLiteManager.PrimaryKey]
        public int Id { get; set; }
        /// <summary>
        /// ガチャの名前.
        /// </summary>
        public string Name { get; set; }
        /// <summary>
        /// 排出数アイテム種類.
        /// </summary>
        public int EmissionsItemType { get; set; }
        /// <summary>
        /// ガチャ種類.
        /// </summary>
        public int GachaType { get; set; }
        /// <summary>
        /// 開始日.
        /// </summary>
        public string StartDate { get; set; }
        /// <summary>
        /// 終了日.
        /// </summary>
        public string EndDate { get; set; }
        /// <summary>
        /// ピックアップガチャ報酬グループID.
        /// </summary>
        public int PickUpMGachaRewardGroupId { get; set; }
        /// <summary>
        /// 並び順.
        /// </summary>
        public double Sort { get; set; }
        /// <summary>
        /// バナー画像パス.
        /// </summary>
        public string BannerImagePath { get; set; }
        /// <summary>
        /// 遷移先リンクパス.
        /// </summary>
        public string BannerImageLinkPath { get; set; }
        /// <summary>
        /// 拡大バナー画像.
        /// </summary>
        public string BigBannerImagePath { get; set; }

        #endregion Accesser
    }
}
