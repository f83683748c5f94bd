/*
 * Guild facility effect codes; only None, value 0, is defined.
 */
namespace Realize.Api.Models.Enums
{
	public enum GuildFacilityEffectType
	{
		None = 0
	}
}
