namespace Realize.Net.Master {
    /// <summary>
    /// 属性関連テーブルクラス.
    /// </summary>
    public class MElementCorrelations {
        #region Accesser

        /// <summary>
        /// ID.
        /// </summary>
        [EasySQLiteManager.PrimaryKey]
        public int Id { get; set; }
        /// <summary>
        /// 属性ID.
        /// </summary>
        public int MElementId { get; set; }
        /// <summary>
        /// 対象属性ID.
        /// </summary>
        public int TargetMElementId { get; set; }
        /// <summary>
        /// 有効性付与パーセント.
        /// </summary>
        public int EffectPercent { get; set; }

        #endregion Accesser
    }
}
