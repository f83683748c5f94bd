/*
 * Passive effect codes. The base stats run from 1 to 10, then HpUp is pinned to 20, so 11 to 19
 * are unnamed. The rest count up to HitChainToSubSkillAttack at 43.
 */
namespace Realize.Api.Models.Enums
{
	public enum PassiveSkillEffectType
	{
		None = 0,
		BaseVitality,
		BaseIntelligence,
		BaseAtk,
		BaseDef,
		BaseMAtk,
		BaseMDef,
		BaseCapture,
		BaseMovingSpeed,
		BaseCriticalPer,
		BaseCriticalDmg,
		HpUp = 20,
		HpRegeneUp,
		MpUp,
		MpRegeneUp,
		MovingSpeedUp,
		AttackUp,
		MAttackUp,
		DefenseUp,
		MDefenseUp,
		CaptureUp,
		Stealth,
		Heal,
		MagicHeal,
		AvoidAttack,
		AvoidSkill,
		AvoidAll,
		SkillCostReduce,
		SkillCoolDownReduce,
		DamageUpMonster,
		DamageUpHero,
		DodgeCoolDownReduce,
		SwitchToSubActiveSkill,
		EnableTowerSight,
		HitChainToSubSkillAttack
	}
}
