namespace Realize.Net.Master {
    /// <summary>
    /// ガチャレア排出率テーブルクラス.
    /// </summary>
    public class MGachaRareRates {
        #region Accesser

        /// <summary>
        /// ID.
        /// </summary>
        [EasySQLiteManager.PrimaryKey]
        public int Id { get; set; }
        /// <summary>
        /// ガチャ報酬グループID.
        /// </summary>
        public int MGachaRewardGroupId { get; set; }
        /// <summary>
        /// レアID.
        /// </summary>
        public int MRareId { get; set; }
        /// <summary>
        /// 排出率.
        /// </summary>
        public int Rate { get; set; }

        #endregion Accesser
    }
}
