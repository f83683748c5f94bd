/*
 * Guild style codes: None 0, Unset 1, through NightCenter 10.
 */
namespace Realize.Api.Models.Enums
{
	public enum GuildStyleType
	{
		None = 0,
		Unset,
		ArenaPreferred,
		GVEPriority,
		GVGPriority,
		Firmly,
		Relaxed,
		TooMuchTalk,
		MorningCenter,
		Daytime,
		NightCenter
	}
}
