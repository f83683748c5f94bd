namespace Realize.Net.Master {
    /// <summary>
    /// アリーナ戦場情報テーブルクラス.
    /// </summary>
    public class MArenaMaps {
        #region Accesser

        /// <summary>
        /// ID.
        /// </summary>
        [EasySQLiteManager.PrimaryKey]
        public int Id { get; set; }
        /// <summary>
        /// アリーナID.
        /// </summary>
        public int MArenaId { get; set; }
        /// <summary>
        /// マップID.
        /// </summary>
        public int MMapId { get; set; }

        #endregion Accesser
    }
}
