/*
 * Hit target selection: All 0, NearestOne 1, stored in a byte.
 */
namespace Realize.Battle.Model
{
	public enum HitTargetSelectType : byte
	{
		All = 0,
		NearestOne
	}
}
