namespace Realize.Net.Master {
    /// <summary>
    /// 定型文.
    /// </summary>
    public class MFixedWordings {
        #region Accesser

        /// <summary>
        /// ID.
        /// </summary>
        [EasySQLiteManager.PrimaryKey]
        public int Id { get; set; }
        /// <summary>
        /// 説明文.
        /// </summary>
        public string Description { get; set; }
        /// <summary>
        /// 定型文ID.
        /// </summary>
        public int FixedWordingType { get; set; }
        /// <summary>
        /// 定型文の文字列.
        /// </summary>
        public string FixedString { get; set; }

        #endregion Accesser
    }
}
