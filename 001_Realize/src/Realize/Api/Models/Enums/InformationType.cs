/*
 * Information categories: None 0, Event 1, Defect 2.
 */
namespace Realize.Api.Models.Enums
{
	public enum InformationType
	{
		None = 0,
		Event,
		Defect
	}
}
