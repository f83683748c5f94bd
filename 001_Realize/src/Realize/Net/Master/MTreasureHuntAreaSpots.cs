namespace Realize.Net.Master {
    /// <summary>
    /// トレジャーハントスポットテーブルクラス: the spots of an area.
    /// </summary>
    public class MTreasureHuntAreaSpots {
        [EasySQLiteManager.PrimaryKey]
        public int Id { get; set; }
        public int MTreasureHuntAreaId { get; set; }
        public string Name { get; set; }
    }
}
