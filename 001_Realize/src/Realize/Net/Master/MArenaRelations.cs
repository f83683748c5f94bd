namespace Realize.Net.Master {
    /// <summary>
    /// アリーナ関連テーブルクラス.
    /// </summary>
    public class MArenaRelations {
        #region Accesser

        /// <summary>
        /// ID.
        /// </summary>
        [EasySQLiteManager.PrimaryKey]
        public int Id { get; set; }
        /// <summary>
        /// アリーナ開催情報ID.
        /// </summary>
        public int MArenaOpeningInformationId { get; set; }
        /// <summary>
        /// アリーナID.
        /// </summary>
        public int MArenaId { get; set; }

        #endregion Accesser
    }
}
