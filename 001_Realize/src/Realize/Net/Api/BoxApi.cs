/*
 * Requests the user's box contents by posting the caller's request to the bare /api/Box path
 * through ApiClient.CallApi, with no extra parameters.
 */
using System.Collections.Generic;
using Realize.Net.Model;

namespace Realize.Net.Api
{
	public static class BoxApi
	{
		/// <summary>
		/// ユーザーの所持品（ボックス内容物）取得
		/// </summary>
		public static ApiRequest<BoxIndexResponse> BoxIndex(
			BoxIndexRequest request)
		{
			var inputPath = "/api/Box";
			var paramList = new Dictionary<string, string>
			{
			};
			return ApiClient.CallApi<BoxIndexResponse>(
				ApiClient.Settings.BoxIndex,
				"POST",
				inputPath,
				paramList,
				request
			);
		}
	}
}
