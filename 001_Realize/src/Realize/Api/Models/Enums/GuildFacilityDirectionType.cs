/*
 * Facility direction codes run from Up 1 to Right 4, and the value 0 has no name.
 */
namespace Realize.Api.Models.Enums
{
	public enum GuildFacilityDirectionType
	{
		Up = 1,
		Down,
		Left,
		Right
	}
}
