/*
 * Multi-battle reward kinds: None 0, Winner 1 through FirstClear 7.
 */
namespace Realize.Api.Models.Enums
{
	public enum MultiBattleRewardType
	{
		None = 0,
		Winner,
		Loser,
		DayOfWeek,
		TriedHard,
		Ticket,
		RankUp,
		FirstClear
	}
}
