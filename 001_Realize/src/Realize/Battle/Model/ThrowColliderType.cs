/*
 * Collider shapes: Sector 0, which is the default, Circle 1, Rect 2, Self 3.
 */
namespace Realize.Battle.Model
{
	public enum ThrowColliderType
	{
		Sector,
		Circle,
		Rect,
		Self
	}
}
