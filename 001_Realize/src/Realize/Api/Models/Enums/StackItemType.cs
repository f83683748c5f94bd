/*
 * Stackable item kinds numbered by position: None 0, then LimitBreakItemHero 1 through
 * EventShopUseItem 13.
 */
namespace Realize.Api.Models.Enums
{
	public enum StackItemType
	{
		None = 0,
		LimitBreakItemHero,
		LimitBreakItemWeapon,
		ApRecovery,
		GachaTicket,
		ManaPiece,
		ManaBoardGrowthItem,
		AccessorieMaterial,
		SkillLvUpItemHero,
		SkillLvUpItemWeapon,
		RewardTicket,
		GVERewardTicket,
		GuildCoin,
		EventShopUseItem
	}
}
