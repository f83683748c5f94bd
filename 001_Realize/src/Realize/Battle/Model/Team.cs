/*
 * Byte team ids: Neutral 0, B 1, A 2, so B comes before A.
 */
namespace Realize.Battle.Model
{
	public enum Team : byte
	{
		Neutral = 0,
		B,
		A
	}
}
