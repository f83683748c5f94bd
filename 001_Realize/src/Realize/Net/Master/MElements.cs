namespace Realize.Net.Master {
    /// <summary>
    /// 属性管理テーブルクラス.
    /// </summary>
    public class MElements {
        #region Accesser

        /// <summary>
        /// ID.
        /// </summary>
        [EasySQLiteManager.PrimaryKey]
        public int Id { get; set; }
        /// <summary>
        /// 属性名.
        /// </summary>
        public string Name { get; set; }
        /// <summary>
        /// アイコン名.
        /// </summary>
        public string IconName { get; set; }

        #endregion Accesser
    }
}
