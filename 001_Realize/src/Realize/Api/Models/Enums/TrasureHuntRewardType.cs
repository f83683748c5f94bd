/*
 * Treasure hunt reward kinds: None 0, ClearReward 1 through LvUp 11, with HiddenCondition1 to 3
 * taking 6 to 8.
 */
namespace Realize.Api.Models.Enums
{
	public enum TrasureHuntRewardType
	{
		None = 0,
		ClearReward,
		FirstClearReward,
		PlusUpReward,
		DominationReward,
		AccidentReward,
		HiddenCondition1,
		HiddenCondition2,
		HiddenCondition3,
		AreaDominationReward,
		FailureReward,
		LvUp
	}
}
