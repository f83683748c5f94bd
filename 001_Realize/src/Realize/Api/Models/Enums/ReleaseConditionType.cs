/*
 * Release condition kinds: None 0, Possession 1, Lv 2, Fame 3.
 */
namespace Realize.Api.Models.Enums
{
	public enum ReleaseConditionType
	{
		None = 0,
		Possession,
		Lv,
		Fame
	}
}
