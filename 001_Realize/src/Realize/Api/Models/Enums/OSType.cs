/*
 * Operating system codes: None 0, iOS 1, Android 2.
 */
namespace Realize.Api.Models.Enums
{
	public enum OSType
	{
		None = 0,
		iOS,
		Android
	}
}
