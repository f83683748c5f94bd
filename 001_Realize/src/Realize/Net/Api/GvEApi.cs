/*
 * Wraps five GvE operations in static methods. Each passes a Settings entry, the verb POST, a
 * fixed path under /Api/GvE, a new empty parameter dictionary and the caller's request to
 * ApiClient.CallApi, and returns the resulting ApiRequest unchanged. Nothing is stored between
 * calls.
 */
using Realize.Net.Model;
using System.Collections.Generic;

namespace Realize.Net.Api
{
	/// <summary> GvE API クラス </summary>
	public static class GvEApi
	{
		/// <summary> ギルドvsエネミー クリア・ログ </summary>
		public static ApiRequest<GvEClearLogsResponse> GvEClearLogs( GvEClearLogsRequest request )
		{
			// Every path in this class starts with /Api. The segment after /Api/GvE/ is the method
			// name minus its GvE prefix, so GvERandomCancel gives RandomCancel.
			string stubUrl = "/Api/GvE/ClearLogs";

			Dictionary<string,string> optionalParams = new Dictionary<string,string>();

			return ApiClient.CallApi<GvEClearLogsResponse>
			( ApiClient.Settings.GvEClearLogs, "POST" ,stubUrl ,optionalParams ,request );
		}

		/// <summary> ギルドvsエネミー ゲート </summary>
		public static ApiRequest<GvEGateResponse> GvEGate( GvEGateRequest request )
		{
			string stubUrl = "/Api/GvE/Gate";

			Dictionary<string,string> optionalParams = new Dictionary<string,string>();

			return ApiClient.CallApi<GvEGateResponse>
			( ApiClient.Settings.GvEGate, "POST" ,stubUrl ,optionalParams ,request );
		}

		/// <summary> ギルドvsエネミー パーティ情報 </summary>
		public static ApiRequest<ArenaTeamResponse> GvEParties( GvEPartyRequest request )
		{
			// Unlike the other four methods, this one takes GvEPartyRequest, in the singular, and
			// is typed with ArenaTeamResponse, so the returned ApiRequest carries that model
			// rather than one with a GvE name.
			string stubUrl = "/Api/GvE/Parties";

			Dictionary<string,string> optionalParams = new Dictionary<string,string>();

			return ApiClient.CallApi<ArenaTeamResponse>
			( ApiClient.Settings.GvEParties, "POST" ,stubUrl ,optionalParams ,request );
		}

		/// <summary> ギルドvsエネミー ランダムエントリーキャンセル </summary>
		public static ApiRequest<GvERandomCancelResponse> GvERandomCancel( GvERandomCancelRequest request )
		{
			string stubUrl = "/Api/GvE/RandomCancel";

			Dictionary<string,string> optionalParams = new Dictionary<string,string>();

			return ApiClient.CallApi<GvERandomCancelResponse>
			( ApiClient.Settings.GvERandomCancel, "POST" ,stubUrl ,optionalParams ,request );
		}

		/// <summary> ギルドvsエネミー ランダムエントリー </summary>
		public static ApiRequest<GvERandomEntryResponse> GvERandomEntry( GvERandomEntryRequest request )
		{
			string stubUrl = "/Api/GvE/RandomEntry";

			Dictionary<string,string> optionalParams = new Dictionary<string,string>();

			return ApiClient.CallApi<GvERandomEntryResponse>
			( ApiClient.Settings.GvERandomEntry, "POST" ,stubUrl ,optionalParams ,request );
		}
	}
}
