/*
 * Mana board cost kinds: None 0, StackItem 1, InGameMoney 2.
 */
namespace Realize.Api.Models.Enums
{
	public enum ManaBoardCostType
	{
		None = 0,
		StackItem,
		InGameMoney
	}
}
