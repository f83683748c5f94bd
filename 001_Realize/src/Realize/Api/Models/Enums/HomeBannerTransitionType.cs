/*
 * Home banner transition kinds: None 0, ChangeScene 1, WebView 2.
 */
namespace Realize.Api.Models.Enums
{
	public enum HomeBannerTransitionType
	{
		None = 0,
		ChangeScene,
		WebView
	}
}
