namespace Realize.Api.Models.Enums
{
    // アリーナ/アリーナバトル終了時報酬
    public enum ArenaBattleRewardType
    {
        /// <summary>
        /// Numbers are explicit, so reordering lines does not change stored values.
        /// </summary>
        None = 0,      // なし
        Winner = 1,	   // 勝者
        Loser = 2,     // 敗者

        DayOfWeek = 3,	// 曜日
        TriedHard = 4,  // 挑戦者
        Ticket = 5,		// チケット
        RankUp = 6,		// 位階
        FirstClear = 7, // 初勝利
    }
}
