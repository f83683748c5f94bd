/*
 * Gacha reward kinds, 1 to 5: reward items, added items, the return gacha border, and box lists.
 */
namespace Realize.Api.Models.Enums
{
    public enum GachaRewardType 
    {
        None = 0,      // なし
        GachaReward = 1,        // 出現アイテム
        GachaRewardAddItem = 2, // 出現アイテム：加算アイテム
        GachaAddItem = 3,       // 加算アイテム
        GachaRewardFixedBorder = 4,   // リターンガシャ
        GachaBoxReward = 5,     // ボックスリスト
    }
}
