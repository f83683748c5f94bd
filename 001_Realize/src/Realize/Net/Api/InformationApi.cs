/*
 * Wraps two notice calls, each passing a Settings entry, POST, a fixed path under
 * /api/Information, an empty parameter dictionary and the request to ApiClient.CallApi.
 */
using Realize.Net.Model;
using System.Collections.Generic;

namespace Realize.Net.Api
{
	/// <summary> お知らせ API クラス </summary>
	public static class InformationApi
	{
		/// <summary> お知らせ詳細 </summary>
		public static ApiRequest<InformationDetailResponse> InformationDetail( InformationDetailRequest request )
		{
			string stubUrl = "/api/Information/Detail";

			Dictionary<string,string> optionalParams = new Dictionary<string,string>();

			return ApiClient.CallApi<InformationDetailResponse>
			( ApiClient.Settings.InformationDetail, "POST" ,stubUrl ,optionalParams ,request );
		}

		/// <summary> お知らせリスト </summary>
		public static ApiRequest<InformationListResponse> InformationLists( InformationListRequest request )
		{
			// The method and its Settings member are the plural InformationLists, while the path
			// ends in List and the model types use InformationList.
			string stubUrl = "/api/Information/List";

			Dictionary<string,string> optionalParams = new Dictionary<string,string>();

			return ApiClient.CallApi<InformationListResponse>
			( ApiClient.Settings.InformationLists, "POST" ,stubUrl ,optionalParams ,request );
		}
	}
}
