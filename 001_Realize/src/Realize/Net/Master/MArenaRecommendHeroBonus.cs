namespace Realize.Net.Master {
    /// <summary>
    /// アリーナオススメ英雄ボーナステーブルクラス.
    /// </summary>
    public class MArenaRecommendHeroBonus {
        #region Accesser

        /// <summary>
        /// ID.
        /// </summary>
        [EasySQLiteManager.PrimaryKey]
        public int Id { get; set; }
        /// <summary>
        /// アリーナオススメ英雄ID.
        /// </summary>
        public int MArenaRecommendHeroId { get; set; }
        /// <summary>
        /// リミットブレイク回数.
        /// </summary>
        public int LimitBreakCount { get; set; }
        /// <summary>
        /// 配布アイテムグループID.
        /// </summary>
        public int MDistributeItemGroupId { get; set; }

        #endregion Accesser
    }
}
