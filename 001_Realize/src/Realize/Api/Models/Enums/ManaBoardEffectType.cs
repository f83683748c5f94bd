/*
 * Mana board effect codes with gaps. The pinned values 3, 5, 12 and 15 leave 2, 4, 11 and 14
 * unnamed, and HeroSkillLevel ends the list at 23.
 */
namespace Realize.Api.Models.Enums
{
	public enum ManaBoardEffectType
	{
		None = 0,
		BaseVitality,
		BaseIntelligence = 3,
		BaseAtk = 5,
		BaseDef,
		BaseMAtk,
		BaseMDef,
		BaseCapture,
		BaseMovingSpeed,
		ActiveSkill_2 = 12,
		ActiveSkill_3,
		TreasureHuntingSkill_2 = 15,
		HeroSkill,
		AccessorySlot,
		ComboPlus1,
		WeaponSlot,
		ActiveSkillLevel_1,
		ActiveSkillLevel_2,
		ActiveSkillLevel_3,
		HeroSkillLevel
	}
}
