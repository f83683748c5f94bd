/*
 * Party search methods: None 0, Friend 1, Guild 2.
 */
namespace Realize.Api.Models.Enums
{
	public enum PartySearchMethodType
	{
		None = 0,
		Friend,
		Guild
	}
}
