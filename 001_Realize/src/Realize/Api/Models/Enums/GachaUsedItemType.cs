/*
 * What a gacha is paid with: jewels, stack items, or jewels only.
 */
namespace Realize.Api.Models.Enums
{
    public enum GachaUsedItemType 
    {
        None = 0,      // なし
        ManaJewel = 1,    // ジュエル
        StackItem = 2,    // スタック系アイテム
        ManaJewelOnly = 3, // ジュエルのみ
    }
}
