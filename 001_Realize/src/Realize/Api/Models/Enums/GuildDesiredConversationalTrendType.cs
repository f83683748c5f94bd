/*
 * Desired conversation trend codes: None 0, Talkative 1 through MuteOK 3.
 */
namespace Realize.Api.Models.Enums
{
	public enum GuildDesiredConversationalTrendType
	{
		None = 0,
		Talkative,
		Bunch,
		MuteOK
	}
}
