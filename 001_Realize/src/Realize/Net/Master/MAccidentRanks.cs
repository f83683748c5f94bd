namespace Realize.Net.Master {
    /// <summary>
    /// 事故レア度テーブルクラス.
    /// </summary>
    public class MAccidentRanks {
        #region Accesser

        /// <summary>
        /// ID.
        /// </summary>
        [EasySQLiteManager.PrimaryKey]
        public int Id { get; set; }
        /// <summary>
        /// レア度名称.
        /// </summary>
        public string Name { get; set; }

        #endregion Accesser
    }
}
