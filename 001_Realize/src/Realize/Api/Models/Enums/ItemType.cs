/*
 * Item kinds: None 0 through ManaJewel 6, which is the one value InitialGrantItemType lacks.
 */
namespace Realize.Api.Models.Enums
{
	public enum ItemType
	{
		None = 0,
		Hero,
		Weapon,
		Accessory,
		StackItem,
		InGameMoney,
		ManaJewel
	}
}
