/*
 * Exposes a second set of arena endpoints under /Api/ArenaMock, built exactly like ArenaApi. Each
 * method passes a fixed path, an empty parameter dictionary and a dedicated ApiClient.Settings
 * entry to ApiClient.CallApi, along with POST and the caller's request. BattleInit and
 * BattleReport reuse ArenaApi's request and response types, so a caller can switch between the two
 * classes by changing only the method it calls. The remaining methods cover master data and team
 * creation, update, leave, close and delete, which ArenaApi does not offer.
 */
using System.Collections.Generic;
using Realize.Net.Model;

namespace Realize.Net.Api
{
	public static class ArenaMockApi
	{
		/// <summary>
		/// バトル開始
		/// </summary>
		public static ApiRequest<BattleInfo> ArenaMockBattleInit(
			ArenaBattleInitRequest request)
		{
			// Differs from ArenaApi.ArenaBattleInit only in the /Api/ArenaMock path and the
			// ArenaMockBattleInit setting.
			var inputPath = "/Api/ArenaMock/BattleInit";
			var paramList = new Dictionary<string, string>
			{
			};
			return ApiClient.CallApi<BattleInfo>(
				ApiClient.Settings.ArenaMockBattleInit,
				"POST",
				inputPath,
				paramList,
				request
			);
		}

		/// <summary>
		/// バトルレポート
		/// </summary>
		public static ApiRequest<ArenaBattleReportResponse> ArenaMockBattleReport(
			ArenaBattleReportRequest request)
		{
			var inputPath = "/Api/ArenaMock/BattleReport";
			var paramList = new Dictionary<string, string>
			{
			};
			return ApiClient.CallApi<ArenaBattleReportResponse>(
				ApiClient.Settings.ArenaMockBattleReport,
				"POST",
				inputPath,
				paramList,
				request
			);
		}

		/// <summary>
		/// マスタDB
		/// </summary>
		public static ApiRequest<ArenaMstDbResponse> ArenaMockMstDb(
			ArenaMstDbRequest request)
		{
			// The only mock endpoint about master data rather than battle or team; like the
			// others, it passes nothing besides the request object.
			var inputPath = "/Api/ArenaMock/MstDb";
			var paramList = new Dictionary<string, string>
			{
			};
			return ApiClient.CallApi<ArenaMstDbResponse>(
				ApiClient.Settings.ArenaMockMstDb,
				"POST",
				inputPath,
				paramList,
				request
			);
		}

		/// <summary>
		/// アリーナチーム解除
		/// </summary>
		public static ApiRequest<ArenaTeamCloseResponse> ArenaMockTeamClose(
			ArenaTeamCloseRequest request)
		{
			// Close, create, delete, leave and update each have their own request and response
			// types, so passing one team request to another team endpoint is rejected by the
			// compiler.
			var inputPath = "/Api/ArenaMock/TeamClose";
			var paramList = new Dictionary<string, string>
			{
			};
			return ApiClient.CallApi<ArenaTeamCloseResponse>(
				ApiClient.Settings.ArenaMockTeamClose,
				"POST",
				inputPath,
				paramList,
				request
			);
		}

		/// <summary>
		/// アリーナチーム作成
		/// </summary>
		public static ApiRequest<ArenaTeamCreateResponse> ArenaMockTeamCreate(
			ArenaTeamCreateRequest request)
		{
			var inputPath = "/Api/ArenaMock/TeamCreate";
			var paramList = new Dictionary<string, string>
			{
			};
			return ApiClient.CallApi<ArenaTeamCreateResponse>(
				ApiClient.Settings.ArenaMockTeamCreate,
				"POST",
				inputPath,
				paramList,
				request
			);
		}

		/// <summary>
		/// アリーナチーム削除
		/// </summary>
		public static ApiRequest<ArenaTeamDeleteResponse> ArenaMockTeamDelete(
			ArenaTeamDeleteRequest request)
		{
			var inputPath = "/Api/ArenaMock/TeamDelete";
			var paramList = new Dictionary<string, string>
			{
			};
			return ApiClient.CallApi<ArenaTeamDeleteResponse>(
				ApiClient.Settings.ArenaMockTeamDelete,
				"POST",
				inputPath,
				paramList,
				request
			);
		}

		/// <summary>
		/// アリーナチーム脱退
		/// </summary>
		public static ApiRequest<ArenaTeamLeaveResponse> ArenaMockTeamLeave(
			ArenaTeamLeaveRequest request)
		{
			// No membership check happens here; a leave request is sent like any other, whatever
			// the caller's team state.
			var inputPath = "/Api/ArenaMock/TeamLeave";
			var paramList = new Dictionary<string, string>
			{
			};
			return ApiClient.CallApi<ArenaTeamLeaveResponse>(
				ApiClient.Settings.ArenaMockTeamLeave,
				"POST",
				inputPath,
				paramList,
				request
			);
		}

		/// <summary>
		/// アリーナチーム更新
		/// </summary>
		public static ApiRequest<ArenaTeamUpdateResponse> ArenaMockTeamUpdate(
			ArenaTeamUpdateRequest request)
		{
			var inputPath = "/Api/ArenaMock/TeamUpdate";
			var paramList = new Dictionary<string, string>
			{
			};
			return ApiClient.CallApi<ArenaTeamUpdateResponse>(
				ApiClient.Settings.ArenaMockTeamUpdate,
				"POST",
				inputPath,
				paramList,
				request
			);
		}
	}
}
