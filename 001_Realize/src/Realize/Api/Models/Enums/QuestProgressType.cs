/*
 * Quest progress states: None 0, Start 1, Failure 2, Success 3.
 */
namespace Realize.Api.Models.Enums
{
	public enum QuestProgressType
	{
		None = 0,
		Start,
		Failure,
		Success
	}
}
