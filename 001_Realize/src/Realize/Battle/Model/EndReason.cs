/*
 * Byte battle end reasons: None 0, TimeUp 1 through QuestFail 4.
 */
namespace Realize.Battle.Model
{
	public enum EndReason : byte
	{
		None = 0,
		TimeUp,
		FinishOverTime,
		QuestComplete,
		QuestFail
	}
}
