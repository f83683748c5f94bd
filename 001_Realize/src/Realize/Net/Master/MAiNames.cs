namespace Realize.Net.Master {
    /// <summary>
    /// アイ名称テーブルクラス.
    /// </summary>
    public class MAiNames {
        #region Accesser

        /// <summary>
        /// ID.
        /// </summary>
        [EasySQLiteManager.PrimaryKey]
        public int Id { get; set; }
        /// <summary>
        /// 名称.
        /// </summary>
        public string Name { get; set; }

        #endregion Accesser
    }
}
