/*
 * Avoid results: Hit 0, which is the default, Cancel 1, NotHit 2.
 */
namespace Realize.Battle.Model
{
	public enum AvoidType
	{
		Hit,
		Cancel,
		NotHit
	}
}
