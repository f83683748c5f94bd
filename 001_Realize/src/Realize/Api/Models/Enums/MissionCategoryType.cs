/*
 * Mission categories: None 0, Weekly 1, Event 2, Regular 3.
 */
namespace Realize.Api.Models.Enums
{
	public enum MissionCategoryType
	{
		None = 0,
		Weekly,
		Event,
		Regular
	}
}
