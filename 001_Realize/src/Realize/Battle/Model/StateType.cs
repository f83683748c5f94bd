/*
 * Status flags: kind bits 1, 2 and 4, and polarity bits 0x10 and 0x20; bit 8 has no name.
 */
using System;

namespace Realize.Battle.Model
{
	[Flags]
	public enum StateType
	{
		Temporary = 1,
		Passive = 2,
		Toggle = 4,
		Buff = 0x10,
		Debuff = 0x20
	}
}
