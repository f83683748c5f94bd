/*
 * Quest difficulty: None 0, Normal 1, Hard 2.
 */
namespace Realize.Api.Models.Enums
{
	public enum QuestDifficultyType
	{
		None = 0,
		Normal,
		Hard
	}
}
