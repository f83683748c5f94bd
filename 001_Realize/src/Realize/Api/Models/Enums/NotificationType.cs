/*
 * Notification kinds: None 0, GvE 1, GvG 2.
 */
namespace Realize.Api.Models.Enums
{
	public enum NotificationType
	{
		None = 0,
		GvE,
		GvG
	}
}
