namespace Assets.Game.TreasureHunt.Top.Spot
{
    /// <summary>
    /// What a spot panel passes on a tap: the spot, and the team searching there (isSeach) if any.
    /// </summary>
    public class SpotPanelReturnData
    {
        public int spotId;
        public int? teamId;
        public bool isSeach;
    }
}
