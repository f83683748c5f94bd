/*
 * GvG quest kinds with the same values as GvEQuestType: None 0, Normal 1, Event 2.
 */
namespace Realize.Api.Models.Enums
{
	public enum GvGQuestType
	{
		None = 0,
		Normal,
		Event
	}
}
