namespace Realize.Api.Models.Enums
{
    public enum FollowType
    {
        None = 0,      // なし
        /// <summary>
        /// Implicit values are Follow 1, Follower 2, Friend 3 and Other 4.
        /// </summary>
        Follow,        // フォロー
        Follower,      // フォロワー
        Friend,        // フレンド
        Other,
    }
}
