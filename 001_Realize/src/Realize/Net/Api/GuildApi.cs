/*
 * Maps each guild operation to a server call. Every static method pairs its own request model with
 * its response model, builds a fixed path under /api/Guild (one uses /Api/Guild) and makes a new
 * empty parameter dictionary. It then hands these to ApiClient.CallApi, together with the verb
 * POST and a per-operation entry from ApiClient.Settings. The methods keep no state of their own
 * and read only ApiClient.Settings. No method awaits or inspects the ApiRequest it returns, so
 * what happens to the request afterwards is up to CallApi and the caller.
 */
using Realize.Net.Model;
using System.Collections.Generic;

namespace Realize.Net.Api
{
	/// <summary> ギルド API クラス </summary>
	public static class GuildApi
	{
		/// <summary> ギルド情報（IDから） </summary>
		public static ApiRequest<GuildInfoByIdResponse> GuildInfoById( GuildInfoByIdRequest request )
		{
			// Paths follow one rule: drop the Guild prefix from the method name, so GuildInfoById
			// gives InfoById. Unlike every other path in this class, this one starts with /Api
			// rather than /api, and it is passed to CallApi exactly as written.
			string stubUrl = "/Api/Guild/InfoById";

			// A new dictionary is made on each call. No method in this class adds an entry, so
			// CallApi always receives an empty one from here.
			Dictionary<string,string> optionalParams = new Dictionary<string,string>();

			// Argument order is settings entry, verb, path, parameters, request. The verb and the
			// path are both strings, so the compiler would not catch them swapped. The request is
			// passed on without a null check, and the type argument fixes the response model of
			// the returned ApiRequest.
			return ApiClient.CallApi<GuildInfoByIdResponse>
			( ApiClient.Settings.GuildInfoById, "POST" ,stubUrl ,optionalParams ,request );
		}

		/// <summary> ギルド施設配置 </summary>
		public static ApiRequest<GuildArrangementFacilityResponse> GuildArrangementFacility( GuildArrangementFacilityRequest request )
		{
			// ArrangementFacility uses the lowercase /api/Guild form, as does every method from
			// here to the end of the class.
			string stubUrl = "/api/Guild/ArrangementFacility";

			Dictionary<string,string> optionalParams = new Dictionary<string,string>();

			return ApiClient.CallApi<GuildArrangementFacilityResponse>
			( ApiClient.Settings.GuildArrangementFacility, "POST" ,stubUrl ,optionalParams ,request );
		}

		/// <summary> ギルド作成 </summary>
		public static ApiRequest<GuildCreateResponse> GuildCreate( GuildCreateRequest request )
		{
			// As in each method here, the Settings member shares the method's name. A new
			// operation therefore needs a matching member on ApiClient.Settings, or the reference
			// will not compile.
			string stubUrl = "/api/Guild/Create";

			Dictionary<string,string> optionalParams = new Dictionary<string,string>();

			return ApiClient.CallApi<GuildCreateResponse>
			( ApiClient.Settings.GuildCreate, "POST" ,stubUrl ,optionalParams ,request );
		}

		/// <summary> ギルド解散 </summary>
		public static ApiRequest<GuildDissolutionResponse> GuildDissolution( GuildDissolutionRequest request )
		{
			// Dissolution is sent with POST like every other call in this class; no method here
			// picks its verb from the request.
			string stubUrl = "/api/Guild/Dissolution";

			Dictionary<string,string> optionalParams = new Dictionary<string,string>();

			return ApiClient.CallApi<GuildDissolutionResponse>
			( ApiClient.Settings.GuildDissolution, "POST" ,stubUrl ,optionalParams ,request );
		}

		/// <summary> ギルドメンバー追放 </summary>
		public static ApiRequest<GuildExpelResponse> GuildExpel( GuildExpelRequest request )
		{
			// The parameter type fixes GuildExpelRequest, so callers cannot pass another
			// operation's model to this endpoint.
			string stubUrl = "/api/Guild/Expel";

			Dictionary<string,string> optionalParams = new Dictionary<string,string>();

			return ApiClient.CallApi<GuildExpelResponse>
			( ApiClient.Settings.GuildExpel, "POST" ,stubUrl ,optionalParams ,request );
		}

		/// <summary> ギルド施設情報取得 </summary>
		public static ApiRequest<GuildFacilityInfoResponse> GuildFacilityInfo( GuildFacilityInfoRequest request )
		{
			// FacilityInfo and FacilityLvUp below share the Facility prefix but have separate
			// paths and Settings entries, and share no code beyond the CallApi call.
			string stubUrl = "/api/Guild/FacilityInfo";

			Dictionary<string,string> optionalParams = new Dictionary<string,string>();

			return ApiClient.CallApi<GuildFacilityInfoResponse>
			( ApiClient.Settings.GuildFacilityInfo, "POST" ,stubUrl ,optionalParams ,request );
		}

		/// <summary> ギルド施設レベルアップ </summary>
		public static ApiRequest<GuildFacilityLvUpResponse> GuildFacilityLvUp( GuildFacilityLvUpRequest request )
		{
			// The abbreviated Lv appears in the path, the Settings member and the type names
			// alike, so a rename has to touch all of them together.
			string stubUrl = "/api/Guild/FacilityLvUp";

			Dictionary<string,string> optionalParams = new Dictionary<string,string>();

			return ApiClient.CallApi<GuildFacilityLvUpResponse>
			( ApiClient.Settings.GuildFacilityLvUp, "POST" ,stubUrl ,optionalParams ,request );
		}

		/// <summary> ギルド情報 </summary>
		public static ApiRequest<GuildInfoResponse> GuildInfo( GuildInfoRequest request )
		{
			// Info and the earlier InfoById are separate endpoints with separate request types:
			// /api/Guild/Info here, /Api/Guild/InfoById there.
			string stubUrl = "/api/Guild/Info";

			Dictionary<string,string> optionalParams = new Dictionary<string,string>();

			return ApiClient.CallApi<GuildInfoResponse>
			( ApiClient.Settings.GuildInfo, "POST" ,stubUrl ,optionalParams ,request );
		}

		/// <summary> ギルド情報更新 </summary>
		public static ApiRequest<GuildInfoUpdateResponse> GuildInfoUpdate( GuildInfoUpdateRequest request )
		{
			// GuildInfoUpdate minus its Guild prefix gives InfoUpdate, hence
			// /api/Guild/InfoUpdate.
			string stubUrl = "/api/Guild/InfoUpdate";

			Dictionary<string,string> optionalParams = new Dictionary<string,string>();

			return ApiClient.CallApi<GuildInfoUpdateResponse>
			( ApiClient.Settings.GuildInfoUpdate, "POST" ,stubUrl ,optionalParams ,request );
		}

		/// <summary> 投資 </summary>
		public static ApiRequest<GuildInvestmentResponse> GuildInvestment( GuildInvestmentRequest request )
		{
			// Investment and InvestmentInfo below each write out their complete path string;
			// nothing here joins a base and a suffix at run time.
			string stubUrl = "/api/Guild/Investment";

			Dictionary<string,string> optionalParams = new Dictionary<string,string>();

			return ApiClient.CallApi<GuildInvestmentResponse>
			( ApiClient.Settings.GuildInvestment, "POST" ,stubUrl ,optionalParams ,request );
		}

		/// <summary> 投資情報 </summary>
		public static ApiRequest<GuildInvestmentInfoResponse> GuildInvestmentInfo( GuildInvestmentInfoRequest request )
		{
			// This reads Settings.GuildInvestmentInfo, not the Settings.GuildInvestment entry used
			// just above.
			string stubUrl = "/api/Guild/InvestmentInfo";

			Dictionary<string,string> optionalParams = new Dictionary<string,string>();

			return ApiClient.CallApi<GuildInvestmentInfoResponse>
			( ApiClient.Settings.GuildInvestmentInfo, "POST" ,stubUrl ,optionalParams ,request );
		}

		/// <summary> ギルド招待 </summary>
		public static ApiRequest<GuildInviteResponse> GuildInvite( GuildInviteRequest request )
		{
			// Invite opens the invite group. Invite, InviteApproval, InviteRefuse,
			// InviteRefuseAll, InviteRemove and InviteRemoveAll each have their own path, Settings
			// entry and model pair.
			string stubUrl = "/api/Guild/Invite";

			Dictionary<string,string> optionalParams = new Dictionary<string,string>();

			return ApiClient.CallApi<GuildInviteResponse>
			( ApiClient.Settings.GuildInvite, "POST" ,stubUrl ,optionalParams ,request );
		}

		/// <summary> 招待・参加申請情報（ギルド） </summary>
		public static ApiRequest<GuildInviteAndJoinInfoGuildResponse> GuildInviteAndJoinInfoGuild( GuildInviteAndJoinInfoGuildRequest request )
		{
			// InviteAndJoinInfoGuild and the next method, InviteAndJoinInfoPlayer, differ only in
			// their final word, in path, Settings member and model types alike.
			string stubUrl = "/api/Guild/InviteAndJoinInfoGuild";

			Dictionary<string,string> optionalParams = new Dictionary<string,string>();

			return ApiClient.CallApi<GuildInviteAndJoinInfoGuildResponse>
			( ApiClient.Settings.GuildInviteAndJoinInfoGuild, "POST" ,stubUrl ,optionalParams ,request );
		}

		/// <summary> 招待・参加申請情報（プレイヤー） </summary>
		public static ApiRequest<GuildInviteAndJoinInfoPlayerResponse> GuildInviteAndJoinInfoPlayer( GuildInviteAndJoinInfoPlayerRequest request )
		{
			// The Player variant reads Settings.GuildInviteAndJoinInfoPlayer and shares nothing
			// with the Guild variant above except ApiClient.Settings itself.
			string stubUrl = "/api/Guild/InviteAndJoinInfoPlayer";

			Dictionary<string,string> optionalParams = new Dictionary<string,string>();

			return ApiClient.CallApi<GuildInviteAndJoinInfoPlayerResponse>
			( ApiClient.Settings.GuildInviteAndJoinInfoPlayer, "POST" ,stubUrl ,optionalParams ,request );
		}

		/// <summary> ギルド招待承認 </summary>
		public static ApiRequest<GuildInviteApprovalResponse> GuildInviteApproval( GuildInviteApprovalRequest request )
		{
			// InviteApproval and InviteRefuse below have the same call shape; only the path,
			// Settings member and model types change.
			string stubUrl = "/api/Guild/InviteApproval";

			Dictionary<string,string> optionalParams = new Dictionary<string,string>();

			return ApiClient.CallApi<GuildInviteApprovalResponse>
			( ApiClient.Settings.GuildInviteApproval, "POST" ,stubUrl ,optionalParams ,request );
		}

		/// <summary> ギルド招待拒否 </summary>
		public static ApiRequest<GuildInviteRefuseResponse> GuildInviteRefuse( GuildInviteRefuseRequest request )
		{
			// InviteRefuse handles one entry per request model; the bulk form is the separate
			// method below.
			string stubUrl = "/api/Guild/InviteRefuse";

			Dictionary<string,string> optionalParams = new Dictionary<string,string>();

			return ApiClient.CallApi<GuildInviteRefuseResponse>
			( ApiClient.Settings.GuildInviteRefuse, "POST" ,stubUrl ,optionalParams ,request );
		}

		/// <summary> ギルド招待拒否一括 </summary>
		public static ApiRequest<GuildInviteRefuseAllResponse> GuildInviteRefuseAll( GuildInviteRefuseAllRequest request )
		{
			// The All variants (InviteRefuseAll here, and InviteRemoveAll, JoinRefuseAll and
			// JoinRemoveAll below) are their own endpoints with their own request types, not loops
			// over the single-item methods.
			string stubUrl = "/api/Guild/InviteRefuseAll";

			Dictionary<string,string> optionalParams = new Dictionary<string,string>();

			return ApiClient.CallApi<GuildInviteRefuseAllResponse>
			( ApiClient.Settings.GuildInviteRefuseAll, "POST" ,stubUrl ,optionalParams ,request );
		}

		/// <summary> ギルド招待リストから削除 </summary>
		public static ApiRequest<GuildInviteRemoveResponse> GuildInviteRemove( GuildInviteRemoveRequest request )
		{
			// InviteRemove is distinct from InviteRefuse above: different path segment, Settings
			// member and request type.
			string stubUrl = "/api/Guild/InviteRemove";

			Dictionary<string,string> optionalParams = new Dictionary<string,string>();

			return ApiClient.CallApi<GuildInviteRemoveResponse>
			( ApiClient.Settings.GuildInviteRemove, "POST" ,stubUrl ,optionalParams ,request );
		}

		/// <summary> ギルド招待リスト削除一括 </summary>
		public static ApiRequest<GuildInviteRemoveAllResponse> GuildInviteRemoveAll( GuildInviteRemoveAllRequest request )
		{
			// InviteRemoveAll reads its own Settings entry rather than reusing the one for
			// InviteRemove.
			string stubUrl = "/api/Guild/InviteRemoveAll";

			Dictionary<string,string> optionalParams = new Dictionary<string,string>();

			return ApiClient.CallApi<GuildInviteRemoveAllResponse>
			( ApiClient.Settings.GuildInviteRemoveAll, "POST" ,stubUrl ,optionalParams ,request );
		}

		/// <summary> ギルド参加 </summary>
		public static ApiRequest<GuildJoinAddResponse> GuildJoinAdd( GuildJoinAddRequest request )
		{
			// JoinAdd starts the join group, which mirrors the invite group. Approval, Refuse,
			// RefuseAll, Remove and RemoveAll each have a Join counterpart with its own path and
			// Settings entry.
			string stubUrl = "/api/Guild/JoinAdd";

			Dictionary<string,string> optionalParams = new Dictionary<string,string>();

			return ApiClient.CallApi<GuildJoinAddResponse>
			( ApiClient.Settings.GuildJoinAdd, "POST" ,stubUrl ,optionalParams ,request );
		}

		/// <summary> ギルド参加申請承認 </summary>
		public static ApiRequest<GuildJoinApprovalResponse> GuildJoinApproval( GuildJoinApprovalRequest request )
		{
			// JoinApproval mirrors InviteApproval but reads Settings.GuildJoinApproval and posts
			// to /api/Guild/JoinApproval.
			string stubUrl = "/api/Guild/JoinApproval";

			Dictionary<string,string> optionalParams = new Dictionary<string,string>();

			return ApiClient.CallApi<GuildJoinApprovalResponse>
			( ApiClient.Settings.GuildJoinApproval, "POST" ,stubUrl ,optionalParams ,request );
		}

		/// <summary> ギルド参加申請拒否 </summary>
		public static ApiRequest<GuildJoinRefuseResponse> GuildJoinRefuse( GuildJoinRefuseRequest request )
		{
			string stubUrl = "/api/Guild/JoinRefuse";

			Dictionary<string,string> optionalParams = new Dictionary<string,string>();

			return ApiClient.CallApi<GuildJoinRefuseResponse>
			( ApiClient.Settings.GuildJoinRefuse, "POST" ,stubUrl ,optionalParams ,request );
		}

		/// <summary> ギルド参加申請拒否一括 </summary>
		public static ApiRequest<GuildJoinRefuseAllResponse> GuildJoinRefuseAll( GuildJoinRefuseAllRequest request )
		{
			// JoinRefuseAll posts to its own path rather than calling JoinRefuse repeatedly.
			string stubUrl = "/api/Guild/JoinRefuseAll";

			Dictionary<string,string> optionalParams = new Dictionary<string,string>();

			return ApiClient.CallApi<GuildJoinRefuseAllResponse>
			( ApiClient.Settings.GuildJoinRefuseAll, "POST" ,stubUrl ,optionalParams ,request );
		}

		/// <summary> ギルド参加申請リストから削除 </summary>
		public static ApiRequest<GuildJoinRemoveResponse> GuildJoinRemove( GuildJoinRemoveRequest request )
		{
			string stubUrl = "/api/Guild/JoinRemove";

			Dictionary<string,string> optionalParams = new Dictionary<string,string>();

			return ApiClient.CallApi<GuildJoinRemoveResponse>
			( ApiClient.Settings.GuildJoinRemove, "POST" ,stubUrl ,optionalParams ,request );
		}

		/// <summary> ギルド参加申請リスト削除一括 </summary>
		public static ApiRequest<GuildJoinRemoveAllResponse> GuildJoinRemoveAll( GuildJoinRemoveAllRequest request )
		{
			// JoinRemoveAll is the last of the join group; its path segment matches the method
			// name minus Guild.
			string stubUrl = "/api/Guild/JoinRemoveAll";

			Dictionary<string,string> optionalParams = new Dictionary<string,string>();

			return ApiClient.CallApi<GuildJoinRemoveAllResponse>
			( ApiClient.Settings.GuildJoinRemoveAll, "POST" ,stubUrl ,optionalParams ,request );
		}

		/// <summary> 団長交代 </summary>
		public static ApiRequest<GuildMasterChangeResponse> GuildMasterChange( GuildMasterChangeRequest request )
		{
			// MasterChange takes a GuildMasterChangeRequest; whatever it carries reaches CallApi
			// unchanged, since this layer adds no parameters.
			string stubUrl = "/api/Guild/MasterChange";

			Dictionary<string,string> optionalParams = new Dictionary<string,string>();

			return ApiClient.CallApi<GuildMasterChangeResponse>
			( ApiClient.Settings.GuildMasterChange, "POST" ,stubUrl ,optionalParams ,request );
		}

		/// <summary> ギルド施設購入 </summary>
		public static ApiRequest<GuildPurchaseFacilityResponse> GuildPurchaseFacility( GuildPurchaseFacilityRequest request )
		{
			// PurchaseFacility, ArrangementFacility and RemovalFacility are three separate
			// endpoints; none of these methods calls another.
			string stubUrl = "/api/Guild/PurchaseFacility";

			Dictionary<string,string> optionalParams = new Dictionary<string,string>();

			return ApiClient.CallApi<GuildPurchaseFacilityResponse>
			( ApiClient.Settings.GuildPurchaseFacility, "POST" ,stubUrl ,optionalParams ,request );
		}

		/// <summary> ギルド脱退 </summary>
		public static ApiRequest<GuildQuitResponse> GuildQuit( GuildQuitRequest request )
		{
			// GuildQuit minus Guild gives Quit, hence /api/Guild/Quit.
			string stubUrl = "/api/Guild/Quit";

			Dictionary<string,string> optionalParams = new Dictionary<string,string>();

			return ApiClient.CallApi<GuildQuitResponse>
			( ApiClient.Settings.GuildQuit, "POST" ,stubUrl ,optionalParams ,request );
		}

		/// <summary> ギルド募集設定更新(ギルド) </summary>
		public static ApiRequest<GuildRecruitmentUpdateGuildResponse> GuildRecruitmentUpdateGuild( GuildRecruitmentUpdateGuildRequest request )
		{
			// RecruitmentUpdateGuild and RecruitmentUpdatePlayer below differ only in their final
			// word and read separate Settings entries.
			string stubUrl = "/api/Guild/RecruitmentUpdateGuild";

			Dictionary<string,string> optionalParams = new Dictionary<string,string>();

			return ApiClient.CallApi<GuildRecruitmentUpdateGuildResponse>
			( ApiClient.Settings.GuildRecruitmentUpdateGuild, "POST" ,stubUrl ,optionalParams ,request );
		}

		/// <summary> ギルド募集設定更新(プレイヤー) </summary>
		public static ApiRequest<GuildRecruitmentUpdatePlayerResponse> GuildRecruitmentUpdatePlayer( GuildRecruitmentUpdatePlayerRequest request )
		{
			string stubUrl = "/api/Guild/RecruitmentUpdatePlayer";

			Dictionary<string,string> optionalParams = new Dictionary<string,string>();

			return ApiClient.CallApi<GuildRecruitmentUpdatePlayerResponse>
			( ApiClient.Settings.GuildRecruitmentUpdatePlayer, "POST" ,stubUrl ,optionalParams ,request );
		}

		/// <summary> ギルド施設削除 </summary>
		public static ApiRequest<GuildRemovalFacilityResponse> GuildRemovalFacility( GuildRemovalFacilityRequest request )
		{
			// RemovalFacility reverses the noun order used by ArrangementFacility and
			// PurchaseFacility; the path keeps this exact spelling.
			string stubUrl = "/api/Guild/RemovalFacility";

			Dictionary<string,string> optionalParams = new Dictionary<string,string>();

			return ApiClient.CallApi<GuildRemovalFacilityResponse>
			( ApiClient.Settings.GuildRemovalFacility, "POST" ,stubUrl ,optionalParams ,request );
		}

		/// <summary> ギルド検索 </summary>
		public static ApiRequest<GuildSearchGuildResponse> GuildSearchGuild( GuildSearchGuildRequest request )
		{
			// Four search operations follow, each with its own path, Settings entry and request
			// type. None puts search terms in optionalParams, so whatever the request object holds
			// is what goes to CallApi.
			string stubUrl = "/api/Guild/SearchGuild";

			Dictionary<string,string> optionalParams = new Dictionary<string,string>();

			return ApiClient.CallApi<GuildSearchGuildResponse>
			( ApiClient.Settings.GuildSearchGuild, "POST" ,stubUrl ,optionalParams ,request );
		}

		/// <summary> おすすめのギルド検索 </summary>
		public static ApiRequest<GuildSearchRecommendedGuildResponse> GuildSearchRecommendedGuild( GuildSearchRecommendedGuildRequest request )
		{
			string stubUrl = "/api/Guild/SearchRecommendedGuild";

			Dictionary<string,string> optionalParams = new Dictionary<string,string>();

			return ApiClient.CallApi<GuildSearchRecommendedGuildResponse>
			( ApiClient.Settings.GuildSearchRecommendedGuild, "POST" ,stubUrl ,optionalParams ,request );
		}

		/// <summary> 加入募集中のギルド検索 </summary>
		public static ApiRequest<GuildSearchRecruitingGuildResponse> GuildSearchRecruitingGuild( GuildSearchRecruitingGuildRequest request )
		{
			// SearchRecruitingGuild and SearchRecruitingUser below share a prefix but return
			// different response models, GuildSearchRecruitingGuildResponse and
			// GuildSearchRecruitingUserResponse.
			string stubUrl = "/api/Guild/SearchRecruitingGuild";

			Dictionary<string,string> optionalParams = new Dictionary<string,string>();

			return ApiClient.CallApi<GuildSearchRecruitingGuildResponse>
			( ApiClient.Settings.GuildSearchRecruitingGuild, "POST" ,stubUrl ,optionalParams ,request );
		}

		/// <summary> ギルド加入希望中のプレイヤー一覧検索 </summary>
		public static ApiRequest<GuildSearchRecruitingUserResponse> GuildSearchRecruitingUser( GuildSearchRecruitingUserRequest request )
		{
			string stubUrl = "/api/Guild/SearchRecruitingUser";

			Dictionary<string,string> optionalParams = new Dictionary<string,string>();

			return ApiClient.CallApi<GuildSearchRecruitingUserResponse>
			( ApiClient.Settings.GuildSearchRecruitingUser, "POST" ,stubUrl ,optionalParams ,request );
		}

		/// <summary> 副団長更新 </summary>
		public static ApiRequest<GuildUpdateSubMasterResponse> GuildUpdateSubMaster( GuildUpdateSubMasterRequest request )
		{
			// UpdateSubMaster is the last method in the class and follows the same single-call
			// pattern as the rest.
			string stubUrl = "/api/Guild/UpdateSubMaster";

			Dictionary<string,string> optionalParams = new Dictionary<string,string>();

			return ApiClient.CallApi<GuildUpdateSubMasterResponse>
			( ApiClient.Settings.GuildUpdateSubMaster, "POST" ,stubUrl ,optionalParams ,request );
		}
	}
}
