namespace Realize.Net.Master {
    /// <summary>
    /// 配布アイテム関連テーブルクラス.
    /// </summary>
    public class MDistributeItemRelations {
        #region Accesser

        /// <summary>
        /// ID.
        /// </summary>
        [EasySQLiteManager.PrimaryKey]
        public int Id { get; set; }
        /// <summary>
        /// 配布アイテムグループID.
        /// </summary>
        public int MDistributeItemGroupId { get; set; }
        /// <summary>
        /// タイトル.
        /// </summary>
        public string Title { get; set; }
        /// <summary>
        /// 説明.
        /// </summary>
        public string Description { get; set; }
        /// <summary>
        /// 配布アイテムID.
        /// </summary>
        public int MDistributeItemId { get; set; }
        /// <summary>
        /// 配布アイテム拡張ID.
        /// </summary>
        public int MDistributeItemExtensionId { get; set; }
        /// <summary>
        /// 配布割合.
        /// </summary>
        public int Rate { get; set; }

        #endregion Accesser
    }
}
