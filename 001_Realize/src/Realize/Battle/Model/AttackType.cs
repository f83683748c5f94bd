/*
 * Attack kinds: Melee 1, Ranged 2; the value 0 has no name.
 */
namespace Realize.Battle.Model
{
	public enum AttackType
	{
		Melee = 1,
		Ranged
	}
}
