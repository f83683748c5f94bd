/*
 * Guild finance actions: None 0, Investment 1, Purchase 2, FacilityLvUp 3.
 */
namespace Realize.Api.Models.Enums
{
	public enum GuildFinanceActionType
	{
		None = 0,
		Investment,
		Purchase,
		FacilityLvUp
	}
}
