/*
 * Byte relative team: None 0, Ally 1, Enemy 2.
 */
namespace Realize.Battle.Model
{
	public enum TeamType : byte
	{
		None = 0,
		Ally,
		Enemy
	}
}
