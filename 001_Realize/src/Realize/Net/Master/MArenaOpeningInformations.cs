namespace Realize.Net.Master {
    /// <summary>
    /// アリーナ開催情報テーブルクラス.
    /// </summary>
    public class MArenaOpeningInformations {
        #region Accesser

        /// <summary>
        /// ID.
        /// </summary>
        [EasySQLiteManager.PrimaryKey]
        public int Id { get; set; }
        /// <summary>
        /// アリーナタイトル.
        /// </summary>
        public string Title { get; set; }
        /// <summary>
        /// 説明.
        /// </summary>
        public string Description { get; set; }
        /// <summary>
        /// GvG攻城戦 Quest.
        /// </summary>
        public int GvGQuest { get; set; }
        /// <summary>
        /// 開始日時.
        /// </summary>
        public string StartDate { get; set; }
        /// <summary>
        /// 終了日時.
        /// </summary>
        public string EndDate { get; set; }
        /// <summary>
        /// 開催情報バナー画像.
        /// </summary>
        public string BannerImagePath { get; set; }
        /// <summary>
        /// 開催情報遷移先リンク.
        /// </summary>
        public string BannerImageLinkPath { get; set; }
        /// <summary>
        /// アリーナ選択画面での表示順.
        /// </summary>
        public float DisplayOrder { get; set; }

        #endregion Accesser
    }
}
