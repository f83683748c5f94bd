namespace Realize.Net.Master {
    /// <summary>
    /// アリーナ王冠テーブルクラス.
    /// </summary>
    public class MArenaCrowns {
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
        /// 王冠.
        /// </summary>
        public int Crown { get; set; }
        /// <summary>
        /// 閾値(%).
        /// </summary>
        public float ThresholdValue { get; set; }

        #endregion Accesser
    }
}
