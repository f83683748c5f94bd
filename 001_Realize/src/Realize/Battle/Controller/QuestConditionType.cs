/*
 * Battle quest condition codes, all implicit from None 0, so BreakCertainId is 1 and Period is 33.
 * Each value comes from its position, so inserting a member in the middle renumbers every member
 * after it.
 */
namespace Realize.Battle.Controller
{
	public enum QuestConditionType
	{
		None = 0,
		BreakCertainId,
		UnbreakCertainId,
		CaptureTower,
		MassacreEnemyTeam,
		KillCertainCountEnemy,
		MassacreNeutralTeam,
		KillCertainCountNeutral,
		KillCertainId,
		CleanUpRockCrystal,
		SafeSpecificCharacter,
		ReachToPoint,
		GetItem,
		GetCertainCountItem,
		Duel,
		TimeLimit,
		FinishBySkill,
		NotUseSkill,
		NoDamage,
		KillBoss,
		MassacreBossGroup,
		NoRetry,
		SafeAllyHero,
		UnderCertainCountParty,
		NotDuplicateRollInParty,
		NotDuplicateStyleInParty,
		UnderCertainCountDamaged,
		BreakAllObjects,
		AttackerInParty,
		TankInParty,
		JammerInParty,
		SupportInParty,
		NoDeath,
		Period
	}
}
