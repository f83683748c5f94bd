/*
 * Member kinds: None 0, Friend 1, Random 2, AI 3.
 */
namespace Realize.Api.Models.Enums
{
	public enum MemberType
	{
		None = 0,
		Friend,
		Random,
		AI
	}
}
