/*
 * Wraps each arena and arena-party server endpoint as a static method that returns an ApiRequest
 * for that endpoint's response type. Every method follows the same steps: it fixes a relative
 * path, builds an empty parameter dictionary, and passes both to ApiClient.CallApi. Along with
 * them it passes its own ApiClient.Settings entry, the verb POST and the caller's request object.
 * The class holds no state, so the methods can be called in any order, and nothing here enforces a
 * sequence such as init before result. The returned ApiRequest comes straight from CallApi,
 * unchanged.
 */
using System.Collections.Generic;
using Realize.Net.Model;

namespace Realize.Net.Api
{
	/// <summary>
	/// Stateless; each method's result depends only on its argument and on what ApiClient does with
	/// it.
	/// </summary>
	public static class ArenaApi
	{
		/// <summary>
		/// バトル開始
		/// </summary>
		public static ApiRequest<BattleInfo> ArenaBattleInit(
			ArenaBattleInitRequest request)
		{
			// Paths under /Api/Arena and /Api/ArenaParty begin with a capital A, while the Gate,
			// InSession and random-matching paths begin with lowercase /api; each string is passed
			// to CallApi unchanged.
			var inputPath = "/Api/Arena/BattleInit";
			// Empty for every endpoint in this class, so nothing besides the request object is
			// supplied as input.
			var paramList = new Dictionary<string, string>
			{
			};
			// BattleInit yields BattleInfo rather than an Arena-prefixed response, the same model
			// the mock BattleInit returns; the request is not checked, so a null request reaches
			// CallApi as is.
			return ApiClient.CallApi<BattleInfo>(
				ApiClient.Settings.ArenaBattleInit,
				"POST",
				inputPath,
				paramList,
				request
			);
		}

		/// <summary>
		/// バトルレポート
		/// </summary>
		public static ApiRequest<ArenaBattleReportResponse> ArenaBattleReport(
			ArenaBattleReportRequest request)
		{
			var inputPath = "/Api/Arena/BattleReport";
			var paramList = new Dictionary<string, string>
			{
			};
			// Each method pairs its path with the Settings member of the same name, so adding an
			// endpoint requires a matching member on ApiClient.Settings or the code will not
			// compile.
			return ApiClient.CallApi<ArenaBattleReportResponse>(
				ApiClient.Settings.ArenaBattleReport,
				"POST",
				inputPath,
				paramList,
				request
			);
		}

		/// <summary>
		/// バトル結果
		/// </summary>
		public static ApiRequest<ArenaBattleResultResponse> ArenaBattleResult(
			ArenaBattleResultRequest request)
		{
			var inputPath = "/Api/Arena/BattleResult";
			var paramList = new Dictionary<string, string>
			{
			};
			// ArenaBattleResultRequest is a type distinct from the report request, so report and
			// result calls cannot be mixed up at compile time.
			return ApiClient.CallApi<ArenaBattleResultResponse>(
				ApiClient.Settings.ArenaBattleResult,
				"POST",
				inputPath,
				paramList,
				request
			);
		}

		/// <summary>
		/// MVP決定
		/// </summary>
		public static ApiRequest<ArenaMVPDecisionResponse> ArenaMVPDecision(
			ArenaMVPDecisionRequest request)
		{
			var inputPath = "/Api/Arena/MVPDecision";
			var paramList = new Dictionary<string, string>
			{
			};
			return ApiClient.CallApi<ArenaMVPDecisionResponse>(
				ApiClient.Settings.ArenaMVPDecision,
				"POST",
				inputPath,
				paramList,
				request
			);
		}

		/// <summary>
		/// MVP最終投票
		/// </summary>
		public static ApiRequest<ArenaMVPVoteResponse> ArenaMVPVote(
			ArenaMVPVoteRequest request)
		{
			// Decision and final vote are separate endpoints with separate request types, and this
			// class does not check that a decision call came before a vote.
			var inputPath = "/Api/Arena/MVPVote";
			var paramList = new Dictionary<string, string>
			{
			};
			return ApiClient.CallApi<ArenaMVPVoteResponse>(
				ApiClient.Settings.ArenaMVPVote,
				"POST",
				inputPath,
				paramList,
				request
			);
		}

		/// <summary>
		/// アリーナチーム
		/// </summary>
		public static ApiRequest<ArenaTeamResponse> ArenaTeam(
			ArenaTeamRequest request)
		{
			var inputPath = "/Api/Arena/Team";
			var paramList = new Dictionary<string, string>
			{
			};
			return ApiClient.CallApi<ArenaTeamResponse>(
				ApiClient.Settings.ArenaTeam,
				"POST",
				inputPath,
				paramList,
				request
			);
		}

		/// <summary>
		/// アリーナパーティの作成
		/// </summary>
		public static ApiRequest<ArenaPartyCreateResponse> ArenaCreateParty(
			ArenaPartyCreateRequest request)
		{
			// The party methods from here to UpdateRoomState use the /Api/ArenaParty prefix while
			// keeping Arena in their method names, e.g. ArenaCreateParty maps to
			// /Api/ArenaParty/Create.
			var inputPath = "/Api/ArenaParty/Create";
			var paramList = new Dictionary<string, string>
			{
			};
			return ApiClient.CallApi<ArenaPartyCreateResponse>(
				ApiClient.Settings.ArenaCreateParty,
				"POST",
				inputPath,
				paramList,
				request
			);
		}

		/// <summary>
		/// アリーナパーティへの参加
		/// </summary>
		public static ApiRequest<ArenaPartyJoinResponse> ArenaJoinParty(
			ArenaPartyJoinRequest request)
		{
			var inputPath = "/Api/ArenaParty/Join";
			var paramList = new Dictionary<string, string>
			{
			};
			return ApiClient.CallApi<ArenaPartyJoinResponse>(
				ApiClient.Settings.ArenaJoinParty,
				"POST",
				inputPath,
				paramList,
				request
			);
		}

		/// <summary>
		/// アリーナパーティからの退出
		/// </summary>
		public static ApiRequest<ArenaPartyLeaveResponse> ArenaLeaveParty(
			ArenaPartyLeaveRequest request)
		{
			var inputPath = "/Api/ArenaParty/Leave";
			var paramList = new Dictionary<string, string>
			{
			};
			return ApiClient.CallApi<ArenaPartyLeaveResponse>(
				ApiClient.Settings.ArenaLeaveParty,
				"POST",
				inputPath,
				paramList,
				request
			);
		}

		/// <summary>
		/// アリーナパーティのヒーローの装備情報の更新
		/// </summary>
		public static ApiRequest<ArenaPartyUpdateEquipmentResponse> ArenaUpdateHeroEquipments(
			ArenaPartyUpdateEquipmentRequest request)
		{
			// Equipment, member state and room state updates each have their own request type,
			// Settings entry and path.
			var inputPath = "/Api/ArenaParty/UpdateHeroEquipments";
			var paramList = new Dictionary<string, string>
			{
			};
			return ApiClient.CallApi<ArenaPartyUpdateEquipmentResponse>(
				ApiClient.Settings.ArenaUpdateHeroEquipments,
				"POST",
				inputPath,
				paramList,
				request
			);
		}

		/// <summary>
		/// アリーナパーティーのメンバーのステータスの更新
		/// </summary>
		public static ApiRequest<ArenaPartyUpdateMemberStateResponse> ArenaUpdateMemberState(
			ArenaPartyUpdateMemberStateRequest request)
		{
			var inputPath = "/Api/ArenaParty/UpdateMemberState";
			var paramList = new Dictionary<string, string>
			{
			};
			return ApiClient.CallApi<ArenaPartyUpdateMemberStateResponse>(
				ApiClient.Settings.ArenaUpdateMemberState,
				"POST",
				inputPath,
				paramList,
				request
			);
		}

		/// <summary>
		/// アリーナパーティーの部屋のステータスの更新
		/// </summary>
		public static ApiRequest<ArenaPartyUpdateRoomStateResponse> ArenaUpdateRoomState(
			ArenaPartyUpdateRoomStateRequest request)
		{
			var inputPath = "/Api/ArenaParty/UpdateRoomState";
			var paramList = new Dictionary<string, string>
			{
			};
			return ApiClient.CallApi<ArenaPartyUpdateRoomStateResponse>(
				ApiClient.Settings.ArenaUpdateRoomState,
				"POST",
				inputPath,
				paramList,
				request
			);
		}

		/// <summary>
		/// アリーナパーティの検索
		/// </summary>
		public static ApiRequest<ArenaGateResponse> ArenaGate(
			ArenaGateRequest request)
		{
			// The summary describes this as a party search, but the path sits under /api/Arena
			// rather than the ArenaParty prefix.
			var inputPath = "/api/Arena/Gate";
			var paramList = new Dictionary<string, string>
			{
			};
			return ApiClient.CallApi<ArenaGateResponse>(
				ApiClient.Settings.ArenaGate,
				"POST",
				inputPath,
				paramList,
				request
			);
		}

		/// <summary>
		/// 加入済みアリーナセッションの取得
		/// </summary>
		public static ApiRequest<ArenaInSessionResponse> ArenaInSession(
			ArenaInSessionRequest request)
		{
			var inputPath = "/api/Arena/InSession";
			var paramList = new Dictionary<string, string>
			{
			};
			return ApiClient.CallApi<ArenaInSessionResponse>(
				ApiClient.Settings.ArenaInSession,
				"POST",
				inputPath,
				paramList,
				request
			);
		}

		/// <summary>
		/// ランダムマッチングのキャンセル
		/// </summary>
		public static ApiRequest<ArenaRandomMatchingCancelResponse> ArenaRandomMatchingCancel(
			ArenaRandomMatchingCancelRequest request)
		{
			var inputPath = "/api/Arena/RandomMatchingCancel";
			var paramList = new Dictionary<string, string>
			{
			};
			return ApiClient.CallApi<ArenaRandomMatchingCancelResponse>(
				ApiClient.Settings.ArenaRandomMatchingCancel,
				"POST",
				inputPath,
				paramList,
				request
			);
		}

		/// <summary>
		/// ランダムマッチングのエントリー
		/// </summary>
		public static ApiRequest<ArenaRandomMatchingEntryResponse> ArenaRandomMatchingEntry(
			ArenaRandomMatchingEntryRequest request)
		{
			// Entry and cancel are independent calls; nothing here tracks whether an entry is
			// pending, so a cancel can be sent without a prior entry.
			var inputPath = "/api/Arena/RandomMatchingEntry";
			var paramList = new Dictionary<string, string>
			{
			};
			return ApiClient.CallApi<ArenaRandomMatchingEntryResponse>(
				ApiClient.Settings.ArenaRandomMatchingEntry,
				"POST",
				inputPath,
				paramList,
				request
			);
		}
	}
}
