/*
 * AI target filters with no None member: Disable is 0, and therefore the default, and Monster is
 * 8.
 */
namespace Realize.Battle.Controller.AI
{
	public enum ApplyTargets
	{
		Disable,
		Tower,
		NotAllyTower,
		Hero,
		NonHeroChar,
		Character,
		AllyPlayer,
		EnemyPlayer,
		Monster
	}
}
