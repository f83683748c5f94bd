namespace Realize.Net.Master {
    /// <summary>
    /// アリーナ台座報酬設定テーブルクラス.
    /// </summary>
    public class MArenaBasePlateRewardSettings {
        #region Accesser

        /// <summary>
        /// ID.
        /// </summary>
        [EasySQLiteManager.PrimaryKey]
        public int Id { get; set; }
        /// <summary>
        /// アリーナ台座ID.
        /// </summary>
        public int MArenaBasePlateId { get; set; }
        /// <summary>
        /// アリーナID.
        /// </summary>
        public int MArenaId { get; set; }
        /// <summary>
        /// 配布アイテムグループID.
        /// </summary>
        public int MDistributeItemGroupId { get; set; }

        #endregion Accesser
    }
}
