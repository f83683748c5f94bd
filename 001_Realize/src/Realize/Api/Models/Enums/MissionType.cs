/*
 * Mission kinds: None 0, Main 1, then the five Sub kinds 2 to 6.
 */
namespace Realize.Api.Models.Enums
{
	public enum MissionType
	{
		None = 0,
		Main,
		SubAdventure,
		SubBelongings,
		SubHero,
		SubUnit,
		SubUnitEntity
	}
}
