/*
 * Exposes four inbox calls. Each is a static method that pairs its own request and response models
 * with a fixed path under /Api/Inbox and the same-named ApiClient.Settings entry. It then returns
 * whatever ApiClient.CallApi gives for a POST with an empty parameter dictionary.
 */
using Realize.Net.Model;
using System.Collections.Generic;

namespace Realize.Net.Api
{
	/// <summary> 受信箱 API クラス </summary>
	public static class InboxApi
	{
		/// <summary> 受取履歴取得 </summary>
		public static ApiRequest<InboxHistoryResponse> InboxHistory( InboxHistoryRequest request )
		{
			// Every path here starts with /Api, and each segment after /Api/Inbox/ is the method
			// name minus its Inbox prefix.
			string stubUrl = "/Api/Inbox/History";

			Dictionary<string,string> optionalParams = new Dictionary<string,string>();

			return ApiClient.CallApi<InboxHistoryResponse>
			( ApiClient.Settings.InboxHistory, "POST" ,stubUrl ,optionalParams ,request );
		}

		/// <summary> 受信箱一覧取得 </summary>
		public static ApiRequest<InboxListResponse> InboxList( InboxListRequest request )
		{
			string stubUrl = "/Api/Inbox/List";

			Dictionary<string,string> optionalParams = new Dictionary<string,string>();

			return ApiClient.CallApi<InboxListResponse>
			( ApiClient.Settings.InboxList, "POST" ,stubUrl ,optionalParams ,request );
		}

		/// <summary> 受信箱の受け取り </summary>
		public static ApiRequest<InboxReceiveResponse> InboxReceive( InboxReceiveRequest request )
		{
			string stubUrl = "/Api/Inbox/Receive";

			Dictionary<string,string> optionalParams = new Dictionary<string,string>();

			return ApiClient.CallApi<InboxReceiveResponse>
			( ApiClient.Settings.InboxReceive, "POST" ,stubUrl ,optionalParams ,request );
		}

		/// <summary> 未受信カウント </summary>
		public static ApiRequest<InboxUnReceiptedCountResponse> InboxUnReceiptedCount( InboxUnReceiptedCountRequest request )
		{
			// UnReceiptedCount keeps the same capitalization in the method, the Settings member,
			// the path and the model names; the path string is passed exactly as written.
			string stubUrl = "/Api/Inbox/UnReceiptedCount";

			Dictionary<string,string> optionalParams = new Dictionary<string,string>();

			return ApiClient.CallApi<InboxUnReceiptedCountResponse>
			( ApiClient.Settings.InboxUnReceiptedCount, "POST" ,stubUrl ,optionalParams ,request );
		}
	}
}
