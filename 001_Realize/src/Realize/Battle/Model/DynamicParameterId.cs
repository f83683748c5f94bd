/*
 * Battle parameter ids from Atk 0 to WarpRecallShortening 16. The trailing _Num is 17, which
 * equals the number of members before it.
 */
namespace Realize.Battle.Model
{
	public enum DynamicParameterId
	{
		Atk,
		Def,
		MAtk,
		MDef,
		Capture,
		Hp,
		HpRegene,
		Mp,
		MpRegene,
		CriticalPer,
		CriticalDmg,
		DamageDown,
		DebuffTimeReduction,
		BackAttackDamageUp,
		AttackDamageUp,
		ActionSpeedScale,
		WarpRecallShortening,
		_Num
	}
}
