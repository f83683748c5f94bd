namespace Realize.Net.Master {
    /// <summary>
    /// アルバムテーブルクラス.
    /// </summary>
    public class MAlbums {
        #region Accesser

        /// <summary>
        /// ID.
        /// </summary>
        [EasySQLiteManager.PrimaryKey]
        public int Id { get; set; }
        /// <summary>
        /// 英雄ID.
        /// </summary>
        public int MHeroId { get; set; }
        /// <summary>
        /// アイコン名.
        /// </summary>
        public string IconName { get; set; }

		#endregion Accesser
	}
}
