/*
 * Simple map object kinds: ClearItem 1, TargetPoint 2; the value 0 has no name.
 */
namespace Realize.Battle.Model
{
	public enum MapSimpleObjectType
	{
		ClearItem = 1,
		TargetPoint
	}
}
