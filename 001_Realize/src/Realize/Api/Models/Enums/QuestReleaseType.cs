/*
 * Quest release condition kinds: None 0, TargetStoryClear 1 through TargetTrasureHuntAreaSpotClear
 * 4.
 */
namespace Realize.Api.Models.Enums
{
	public enum QuestReleaseType
	{
		None = 0,
		TargetStoryClear,
		ArenaBattleCount,
		TrasureHuntCount,
		TargetTrasureHuntAreaSpotClear
	}
}
