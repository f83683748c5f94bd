/*
 * Treasure hunt outcomes: None 0, Failure 1, Success 2, GreatSuccess 3, Retire 4.
 */
namespace Realize.Api.Models.Enums
{
	public enum TreasureHuntResultType
	{
		None = 0,
		Failure,
		Success,
		GreatSuccess,
		Retire
	}
}
