/*
 * Damage kinds: Physics 1, Magic 2; the value 0 has no name.
 */
namespace Realize.Battle.Model
{
	public enum DamageType
	{
		Physics = 1,
		Magic
	}
}
