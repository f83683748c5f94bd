/*
 * Quest kinds: None 0, StagingOnly 1, BattleOnly 2.
 */
namespace Realize.Api.Models.Enums
{
	public enum QuestType
	{
		None = 0,
		StagingOnly,
		BattleOnly
	}
}
