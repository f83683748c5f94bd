/*
 * Profile update kinds: None 0, Name 1, Comment 2.
 */
namespace Realize.Api.Models.Enums
{
	public enum ProfileUpdateType
	{
		None = 0,
		Name,
		Comment
	}
}
