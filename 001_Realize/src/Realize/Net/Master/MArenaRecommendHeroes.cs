namespace Realize.Net.Master {
    /// <summary>
    /// アリーナオススメ英雄テーブルクラス.
    /// </summary>
    public class MArenaRecommendHeroes {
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
        /// 英雄ID.
        /// </summary>
        public int MHeroId { get; set; }

        #endregion Accesser
    }
}
