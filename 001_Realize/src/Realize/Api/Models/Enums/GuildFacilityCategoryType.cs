/*
 * Guild facility category codes: None 0, Desk 1 through Furniture 5.
 */
namespace Realize.Api.Models.Enums
{
	public enum GuildFacilityCategoryType
	{
		None = 0,
		Desk,
		Floor,
		Box,
		Toy,
		Furniture
	}
}
