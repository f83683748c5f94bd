namespace Realize.Net.Master {
    /// <summary>
    /// アリーナ戦闘ログ記録係数テーブルクラス.
    /// </summary>
    public class MArenaBattleLogCoefficients {
        #region Accesser

        /// <summary>
        /// ID.
        /// </summary>
        [EasySQLiteManager.PrimaryKey]
        public int Id { get; set; }
        /// <summary>
        /// 戦闘ログ件数.
        /// </summary>
        public int BattleLog { get; set; }
        /// <summary>
        /// 倍率(%).
        /// </summary>
        public float Coefficient { get; set; }

        #endregion Accesser
    }
}
