namespace Realize.Net.Master {
    /// <summary>
    /// アリーナ台座テーブルクラス.
    /// </summary>
    public class MArenaBasePlates {
        #region Accesser

        /// <summary>
        /// ID.
        /// </summary>
        [EasySQLiteManager.PrimaryKey]
        public int Id { get; set; }
        /// <summary>
        /// 名前.
        /// </summary>
        public string Name { get; set; }

        #endregion Accesser
    }
}
