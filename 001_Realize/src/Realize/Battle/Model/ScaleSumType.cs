/*
 * Byte scale categories numbered by position from Slow 0 to CriticalDmg 19. The down kinds come
 * before the up kinds.
 */
namespace Realize.Battle.Model
{
	public enum ScaleSumType : byte
	{
		Slow = 0,
		AttackDown,
		MAttackDown,
		DefenseDown,
		MDefenseDown,
		HpUp,
		HpRegeneUp,
		MpUp,
		MpRegeneUp,
		MovingSpeedUp,
		AttackUp,
		MAttackUp,
		DefenseUp,
		MDefenseUp,
		CaptureUp,
		DamageDown,
		AttackDamageUp,
		WarpRecallShortening,
		CriticalPer,
		CriticalDmg
	}
}
