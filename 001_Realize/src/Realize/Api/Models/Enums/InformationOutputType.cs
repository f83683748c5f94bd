/*
 * Information output categories: None 0, then Event 1 through BugFixesInfo 4. Event and Defect
 * have the same values as in InformationType.
 */
namespace Realize.Api.Models.Enums
{
	public enum InformationOutputType
	{
		None = 0,
		Event,
		Defect,
		Gacha,
		BugFixesInfo
	}
}
