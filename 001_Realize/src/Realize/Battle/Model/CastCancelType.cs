/*
 * Byte cast cancel modes: None 0, Action 1, Damage 2. ActionOrDamage and Must both equal 3.
 */
namespace Realize.Battle.Model
{
	public enum CastCancelType : byte
	{
		None = 0,
		Action,
		Damage,
		ActionOrDamage,
		Must = 3
	}
}
