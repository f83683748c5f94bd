/*
 * GvE quest condition codes: None 0, AllReady 1, Start 2, End 3.
 */
namespace Realize.Api.Models.Enums
{
	public enum GvEQuestConditionType
	{
		None = 0,
		AllReady,
		Start,
		End
	}
}
