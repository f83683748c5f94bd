/*
 * Product sales kinds: None 0, PurchaseCountAllTime 1.
 */
namespace Realize.Api.Models.Enums
{
	public enum ProductSalesType
	{
		None = 0,
		PurchaseCountAllTime
	}
}
