/*
 * Ushort operation codes passed to IGameOutput.SkillSpecificOp; only BuffSteal, value 1, exists.
 */
namespace Realize.Battle.Model
{
	public enum SkillSpecificOpType : ushort
	{
		BuffSteal = 1
	}
}
