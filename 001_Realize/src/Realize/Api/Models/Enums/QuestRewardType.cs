/*
 * Quest reward kinds: None 0, ClearReward 1 through AllClearBonus 7.
 */
namespace Realize.Api.Models.Enums
{
	public enum QuestRewardType
	{
		None = 0,
		ClearReward,
		FirstClearReward,
		ClearBonus1,
		ClearBonus2,
		ClearBonus3,
		LvUp,
		AllClearBonus
	}
}
