/*
 * A serializable wall entry that pairs a float length with an Alignment.
 */
namespace Realize.Battle.Model
{
	[System.Serializable]
	public struct BattleAreaWallAlignment
	{
		public float length;

		public Alignment alignment;
	}
}
