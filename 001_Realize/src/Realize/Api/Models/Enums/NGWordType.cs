/*
 * NG word kinds: None 0, Prohibitive 1, Filter 2.
 */
namespace Realize.Api.Models.Enums
{
	public enum NGWordType
	{
		None = 0,
		Prohibitive,
		Filter
	}
}
