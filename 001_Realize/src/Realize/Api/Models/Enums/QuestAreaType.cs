/*
 * Quest area kinds: None 0, Normal 1, Event 2.
 */
namespace Realize.Api.Models.Enums
{
	public enum QuestAreaType
	{
		None = 0,
		Normal,
		Event
	}
}
