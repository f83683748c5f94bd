/*
 * Role codes: None 0, Attacker 1, Support 2, Tank 3, Jammer 4.
 */
namespace Realize.Api.Models.Enums
{
	public enum RoleType
	{
		None = 0,
		Attacker,
		Support,
		Tank,
		Jammer
	}
}
