/*
 * Wraps the two birthdate endpoints, confirmation and registration. Each passes a fixed
 * /api/BirthdateInfo path, an empty parameter dictionary, its own ApiClient.Settings entry, POST
 * and the caller's request to ApiClient.CallApi.
 */
using System.Collections.Generic;
using Realize.Net.Model;

namespace Realize.Net.Api
{
	public static class BirthdateInfoApi
	{
		/// <summary>
		/// 生年月日確認
		/// </summary>
		public static ApiRequest<BirthdateInfoConfirmationResponse> BirthdateInfoConfirmation(
			BirthdateInfoConfirmationRequest request)
		{
			var inputPath = "/api/BirthdateInfo/Confirmation";
			var paramList = new Dictionary<string, string>
			{
			};
			return ApiClient.CallApi<BirthdateInfoConfirmationResponse>(
				ApiClient.Settings.BirthdateInfoConfirmation,
				"POST",
				inputPath,
				paramList,
				request
			);
		}

		/// <summary>
		/// 生年月日登録
		/// </summary>
		public static ApiRequest<BirthdateInfoResisterResponse> BirthdateInfoRegister(
			BirthdateInfoResisterRequest request)
		{
			// Registration has its own response type, separate from confirmation, and nothing here
			// requires confirmation to be called first.
			var inputPath = "/api/BirthdateInfo/Register";
			var paramList = new Dictionary<string, string>
			{
			};
			return ApiClient.CallApi<BirthdateInfoResisterResponse>(
				ApiClient.Settings.BirthdateInfoRegister,
				"POST",
				inputPath,
				paramList,
				request
			);
		}
	}
}
