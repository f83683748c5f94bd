/*
 * Hidden condition kinds: None 0, Skill 1, Hero 2.
 */
namespace Realize.Api.Models.Enums
{
	public enum HiddenConditionType
	{
		None = 0,
		Skill,
		Hero
	}
}
