/*
 * Room states: None 0, Unpublished 1 through ForceReady 5.
 */
namespace Realize.Api.Models.Enums
{
	public enum RoomStateType
	{
		None = 0,
		Unpublished,
		LimitedPublishing,
		WholePublishing,
		Ready,
		ForceReady
	}
}
