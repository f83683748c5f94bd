/*
 * Guild position codes: None 0, Master 1, SubMaster 2.
 */
namespace Realize.Api.Models.Enums
{
	public enum GuildPositionType
	{
		None = 0,
		Master,
		SubMaster
	}
}
