/*
 * User states: None 0, Active 1, Freezing 2, Freezed 3, Comebacking 4.
 */
namespace Realize.Api.Models.Enums
{
	public enum UserStateType
	{
		None = 0,
		Active,
		Freezing,
		Freezed,
		Comebacking
	}
}
