namespace Realize.Api.Models.Enums
{
    // 配布機能種類
    public enum DistributeSchemeType
    {
        None = 0,      // なし
        /// <summary>
        /// Direct is 1 and grants at once; InPost is 2 and places items in the post.
        /// </summary>
        Direct = 1,    // 直接付与
        InPost = 2,    // ポストに入れる
    }
}
