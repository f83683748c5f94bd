/*
 * Byte temporary status codes in blocks: the avoid kinds take 1 to 5, the effects 10 to 16, Stun
 * 100 and StunOnCritical 200.
 */
namespace Realize.Battle.Model
{
	public enum TemporaryStatusType : byte
	{
		AvoidAll = 1,
		AvoidSkill,
		AvoidAttack,
		NotHitRanged,
		AvoidDebuff,
		Darkness = 10,
		Sealing,
		Stealth,
		SightExpanding,
		ActionSpeedUp,
		NormalAttackDrain,
		Silence,
		Stun = 100,
		StunOnCritical = 200
	}
}
