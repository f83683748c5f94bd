/*
 * Character kinds: Hero 0, which is the default, and Monster 1.
 */
namespace Realize.Battle.Model
{
	public enum CharacterType
	{
		Hero,
		Monster
	}
}
