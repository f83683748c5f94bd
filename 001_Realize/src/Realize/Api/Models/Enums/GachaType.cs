/*
 * Gacha kinds: None is 0, Normal is 1, Stepup is 2.
 */
namespace Realize.Api.Models.Enums
{
    // ガチャ種類
    public enum GachaType
    {
        None = 0,
        Normal = 1,
        Stepup = 2,
    }
}
