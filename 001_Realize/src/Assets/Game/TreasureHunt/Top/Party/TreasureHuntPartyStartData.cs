namespace Assets.Game.TreasureHunt.Top.Party
{
    /// <summary>
    /// What the start button passes: the team to send and the helper's public id (null without helper).
    /// </summary>
    public class TreasureHuntPartyStartData
    {
        public string publicId;
        public int? teamId;
    }
}
