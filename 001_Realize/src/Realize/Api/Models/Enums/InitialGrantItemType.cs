/*
 * Initial grant item kinds, None 0 to InGameMoney 5, matching the first six values of ItemType.
 */
namespace Realize.Api.Models.Enums
{
	public enum InitialGrantItemType
	{
		None = 0,
		Hero,
		Weapon,
		Accessory,
		StackItem,
		InGameMoney
	}
}
