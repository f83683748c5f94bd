/*
 * Search methods: None 0, Recommend 1, IdSearch 2.
 */
namespace Realize.Api.Models.Enums
{
	public enum SearchMethodType
	{
		None = 0,
		Recommend,
		IdSearch
	}
}
