/*
 * Desired guild condition codes: None is 0, the others take 1 to 3.
 */
namespace Realize.Api.Models.Enums
{
	public enum GuildDesiredConditionType
	{
		None = 0,
		BeginnerWelcome,
		AboveTheSpecifiedLV,
		BelowTheSpecifiedLV
	}
}
