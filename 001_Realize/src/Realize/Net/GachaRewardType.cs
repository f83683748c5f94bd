namespace Realize.Net
{
    /// <summary>
    /// GachaReward.GachaRewardType values of the items a draw hands out: the ordinary draws (FixedTurn) and the
    /// guaranteed ones (FixedBorderCount); a draw's count is their sum (GachaButton). The add-on kinds come as AfterTStackItem.
    /// </summary>
    public static class GachaRewardType
    {
        public const int Normal = (int)Realize.Api.Models.Enums.GachaRewardType.GachaReward;
        public const int EggMenZero = (int)Realize.Api.Models.Enums.GachaRewardType.GachaRewardFixedBorder;
    }
}
