/*
 * Login bonus kinds: None 0, Normal 1, Beginner 2, Event 3, Comeback 4.
 */
namespace Realize.Api.Models.Enums
{
	public enum LoginBonusRewardType
	{
		None = 0,
		Normal,
		Beginner,
		Event,
		Comeback
	}
}
