namespace Realize.Api.Models.Enums
{
    public enum FollowSceneType 
    {
        None = 0,      // なし
        /// <summary>
        /// Explicit values run 1 to 4, and None, 0, means no scene.
        /// </summary>
        IdSearch = 1,  // ID検索
        Arena = 2,     // アリーナ
        TreasureHunt = 3, // お宝記憶
        Follower = 4,  // フォロワー
    }
}
