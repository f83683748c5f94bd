namespace Realize.Net.Photon
{
    /// <summary>
    /// Keys start at 1 and are byte-sized.
    /// </summary>
    public enum JoinRoomPropertyKey : byte
    {
        /// <summary>
        /// ギルドID。
        /// </summary>
        GUILD_ID = 1,
        /// <summary>
        /// その人気者がだれか識別するID。
        /// </summary>
        PUBLIC_ID = 2,
    }

}
