/*
 * Flag bits in three two-bit groups for type, target and method. Each All value ORs its pair, for
 * example TargetAll 0xC = 4 | 8. ResultNotHit is a separate bit, 0x40.
 */
using System;

namespace Realize.Battle.Model
{
	[Flags]
	public enum CatchStatus
	{
		TypeAttack = 1,
		TypeSkill = 2,
		TypeAll = 3,
		TargetEnemy = 4,
		TargetAlly = 8,
		TargetAll = 0xC,
		MethodMelee = 0x10,
		MethodRanged = 0x20,
		MethodAll = 0x30,
		ResultNotHit = 0x40
	}
}
