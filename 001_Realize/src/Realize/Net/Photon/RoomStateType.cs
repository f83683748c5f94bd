using ExitGames.Client.Photon;

namespace Realize.Net.Photon
{
    /// <summary>
    /// Values are implicit from 0 in order. None is the default, so a state never set reads as
    /// waiting for master information.
    /// </summary>
    public enum RoomStateType : byte
    {
        /// <summary>
        /// Master情報待ち
        /// </summary>
        None,
        /// <summary>
        /// 非公開
        /// </summary>
        Unpublished,
        /// <summary>
        /// 限られた場所だけ公開
        /// </summary>
        LimitedPublishing,
        /// <summary>
        /// 全体に公開
        /// </summary>
        WholePublishing,
        /// <summary>
        /// 準備完了
        /// </summary>
        Ready,
        /// <summary>
        /// アプリ起動時のみで使用する、強制起動モード
        /// </summary>
        ForceReady
    }
}
