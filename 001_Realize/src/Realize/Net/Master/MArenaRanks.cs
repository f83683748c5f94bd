namespace Realize.Net.Master {
    /// <summary>
    /// アリーナランクテーブルクラス.
    /// </summary>
    public class MArenaRanks {
		#region Accesser

		/// <summary>
		/// ID.
		/// </summary>
		[EasySQLiteManager.PrimaryKey]
        public int Id { get; set; }
        /// <summary>
		/// ランキング始め.
		/// </summary>
        public float FromPoint { get; set; }
        /// <summary>
		/// ランキング終わり.
		/// </summary>
        public float ToPoint { get; set; }
        /// <summary>
		/// ランクアップ報酬グループID.
		/// </summary>
        public int MRankUpRewardGroupId { get; set; }
        /// <summary>
		/// リセット終了状態.
		/// </summary>
        public bool IsResetted { get; set; }
        /// <summary>
		/// アリーナ台座ID.
		/// </summary>
        public int MArenaBasePlateId { get; set; }

		#endregion Accesser
	}
}
