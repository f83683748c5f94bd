/*
 * Mana board layout attributes: None 0, HeroIntimate 1, HeroLimitBreakCount 2.
 */
namespace Realize.Api.Models.Enums
{
	public enum ManaBoardLayoutAttributeType
	{
		None = 0,
		HeroIntimate,
		HeroLimitBreakCount
	}
}
