/*
 * Gender codes: None 0, Famale 1, Male 2.
 */
namespace Realize.Api.Models.Enums
{
	public enum GenderType
	{
		None = 0,
		Famale,
		Male
	}
}
