/*
 * GvE quest outcomes: None 0, Failure 1, Success 2.
 */
namespace Realize.Api.Models.Enums
{
	public enum GvEQuestResultType
	{
		None = 0,
		Failure,
		Success
	}
}
