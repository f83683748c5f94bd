/*
 * Battle effect kinds with None pinned to -1, so Normal is 0 and ArenaHeroDeadEffect is 14.
 * default(BattleEffectType) is therefore Normal, not None.
 */
namespace Realize.Battle.Effect
{
	public enum BattleEffectType
	{
		None = -1,
		Normal,
		Critical,
		MonsterDead,
		MonsterPop,
		AllyTeleportCast,
		AllyTeleport,
		KillingHealHealth,
		KillingHealMagicPoint,
		ChangeHeroEffect,
		AlertSector,
		AlertCircle,
		AlertRect,
		AlertSelf,
		PartyMemberDeadEffect,
		ArenaHeroDeadEffect
	}
}
