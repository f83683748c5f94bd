/*
 * Purchase state codes: None 0, Start 1, End 2.
 */
namespace Realize.Api.Models.Enums
{
	public enum PurchaseTransuctionStateType
	{
		None = 0,
		Start,
		End
	}
}
