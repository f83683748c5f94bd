namespace Assets.Game.Common
{
    /// <summary>
    /// Ids of the MFixedWordings rows the client reads by id.
    /// </summary>
    public enum eFixedWordings
    {
        /// <summary>Guild badge mission: "join a guild" prompt while the mission is open.</summary>
        GuildBadgeMissionComplConf = 11,
    }
}
