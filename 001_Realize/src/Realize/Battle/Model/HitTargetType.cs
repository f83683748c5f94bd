/*
 * Hit target side: Enemy 0, which is the default, and Ally 1, stored in a byte.
 */
namespace Realize.Battle.Model
{
	public enum HitTargetType : byte
	{
		Enemy = 0,
		Ally
	}
}
