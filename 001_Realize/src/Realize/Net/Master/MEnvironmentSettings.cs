namespace Realize.Net.Master {
    /// <summary>
    /// 環境設定テーブルクラス.
    /// </summary>
    public class MEnvironmentSettings {
        #region Accesser

        /// <summary>
        /// ID.
        /// </summary>
        [EasySQLiteManager.PrimaryKey]
        public int Id { get; set; }
        /// <summary>
        /// 設定名.
        /// </summary>
        public string SettingName { get; set; }
        /// <summary>
        /// 値.
        /// </summary>
        public string SettingValue { get; set; }

        #endregion Accesser
    }
}
