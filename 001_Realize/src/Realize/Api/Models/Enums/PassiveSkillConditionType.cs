/*
 * Passive skill condition codes, all implicit from None 0, so AnyTime is 1 and
 * OnSpecificSkillHitCycle is 43. Each value comes from its position, so inserting a member in the
 * middle renumbers every member after it.
 */
namespace Realize.Api.Models.Enums
{
	public enum PassiveSkillConditionType
	{
		None = 0,
		AnyTime,
		RoleMatch,
		StyleMatch,
		TimeRestOver,
		TimeRestUnder,
		OnAttackHitCycle,
		OnSkillHitCycle,
		OnMonsterKillCycle,
		OnHeroKillCycle,
		OnSelfDeadCycle,
		OnAllyDeadCycle,
		HealthUnder,
		MagicUnder,
		OnHitCritical,
		BushTimeOver,
		IdleTimeOver,
		NearAllyNumOver,
		NearEnemyNumOver,
		SkillUsedTimeUnder,
		AllyTowerNumOver,
		EnemyTowerNumOver,
		OnSelfCaptured,
		OnEnemyCaptured,
		NearNeutralTower,
		NearAllyTower,
		NearEnemyTower,
		Capturing,
		SelfDebuffNumOver,
		SelfBuffNumOver,
		OnSelfDebuff,
		OnSelfBuff,
		OnGetBattleItem,
		OnSelfDamaged,
		AllyScoreOver,
		EnemyScoreOver,
		OnHitDamageHero,
		OnHitDamageMonster,
		OnHitDamageEnemy,
		OverTime,
		OnScoreMonsterKillCycle,
		OnSkillUseCountCycle,
		OnAllyCaptureNearMe,
		OnSpecificSkillHitCycle
	}
}
