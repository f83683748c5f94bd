/*
 * GvE quest kinds: None 0, Normal 1, Event 2.
 */
namespace Realize.Api.Models.Enums
{
	public enum GvEQuestType
	{
		None = 0,
		Normal,
		Event
	}
}
