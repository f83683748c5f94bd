namespace Realize.Net.Master {
    /// <summary>
    /// トレジャーハントエリアテーブルクラス: open once ReleaseMQuestId is cleared (0: from the start).
    /// </summary>
    public class MTreasureHuntAreas {
        [EasySQLiteManager.PrimaryKey]
        public int Id { get; set; }
        public string Name { get; set; }
        public int ReleaseMQuestId { get; set; }
    }
}
