/*
 * Treasure hunt difficulty: None 0, Easy 1 through UltraHard 5.
 */
namespace Realize.Api.Models.Enums
{
	public enum TreasureHuntDifficultyType
	{
		None = 0,
		Easy,
		Normal,
		Hard,
		VeryHard,
		UltraHard
	}
}
