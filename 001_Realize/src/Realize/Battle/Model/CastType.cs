/*
 * Byte cast kinds: None 0, Capture 1, Recall 2, Teleport 3, Skill 4.
 */
namespace Realize.Battle.Model
{
	public enum CastType : byte
	{
		None = 0,
		Capture,
		Recall,
		Teleport,
		Skill
	}
}
