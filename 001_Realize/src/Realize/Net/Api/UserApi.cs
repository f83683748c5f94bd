/*
 * Wraps the User endpoints as static methods with no state. They cover Entry, CreateToken and
 * Login; PlayerStatus and OtherPlayerStatus; name and comment changes; ApRecovery and
 * ChangeArenaHero; ManaJewelDetail, SupportRequestInfo and UpdateTutorialDisp. Each method sets a
 * fixed POST path and builds an empty query dictionary. It passes the request with the same-named
 * ApiClient.Settings member to ApiClient.CallApi. The class holds no session or token, so nothing
 * here orders the entry, token and login calls.
 */
using System.Collections.Generic;
using Realize.Net;
using Realize.Net.Model;

namespace Realize.Net.Api
{
    public static class UserApi
    {
        /// <summary>
        /// Ap回復
        /// </summary>
        public static ApiRequest<UserApRecoveryResponse> UserApRecovery(UserApRecoveryRequest request) 
        {
            // create path and map variables
            var path = "/api/User/ApRecovery";
            var queryParams = new Dictionary<string, string>();

            // AP recovery forwards its request untouched and returns the typed ApiRequest without
            // reading it.
            return ApiClient.CallApi<UserApRecoveryResponse>(ApiClient.Settings.UserApRecovery, "POST", path, queryParams, request);
        }
        /// <summary>
        /// アリーナ使用キャラ設定
        /// </summary>
        public static ApiRequest<ChangeArenaHeroResponse> UserChangeArenaHero(ChangeArenaHeroRequest request) 
        {
            // create path and map variables
            var path = "/api/User/ChangeArenaHero";
            var queryParams = new Dictionary<string, string>();

            // The request and response types here drop the User prefix (ChangeArenaHeroRequest,
            // ChangeArenaHeroResponse), while the method and its Settings member keep it. Search
            // by the unprefixed names when tracing the model.
            return ApiClient.CallApi<ChangeArenaHeroResponse>(ApiClient.Settings.UserChangeArenaHero, "POST", path, queryParams, request);
        }
        /// <summary>
        /// 短評更新
        /// </summary>
        public static ApiRequest<UserChangeUserCommentResponse> UserChangeUserComment(UserChangeUserCommentRequest request) 
        {
            // create path and map variables
            var path = "/api/User/ChangeUserComment";
            var queryParams = new Dictionary<string, string>();

            return ApiClient.CallApi<UserChangeUserCommentResponse>(ApiClient.Settings.UserChangeUserComment, "POST", path, queryParams, request);
        }
        /// <summary>
        /// ユーザー名変更
        /// </summary>
        public static ApiRequest<UserChangeUserNameResponse> UserChangeUserName(UserChangeUserNameRequest request) 
        {
            // create path and map variables
            var path = "/api/User/ChangeUserName";
            var queryParams = new Dictionary<string, string>();

            // Each of the three change calls has its own request type, so a
            // UserChangeUserCommentRequest cannot be passed to the name change.
            return ApiClient.CallApi<UserChangeUserNameResponse>(ApiClient.Settings.UserChangeUserName, "POST", path, queryParams, request);
        }
        /// <summary>
        /// ユーザー名、短評変更
        /// </summary>
        public static ApiRequest<UserChangeUserNameAndCommentResponse> UserChangeUserNameAndComment(UserChangeUserNameAndCommentRequest request) 
        {
            // create path and map variables
            var path = "/api/User/ChangeUserNameAndComment";
            var queryParams = new Dictionary<string, string>();

            // Name and comment can be changed alone or together through three distinct paths. The
            // combined call is one POST, not the two single calls in sequence.
            return ApiClient.CallApi<UserChangeUserNameAndCommentResponse>(ApiClient.Settings.UserChangeUserNameAndComment, "POST", path, queryParams, request);
        }
        /// <summary>
        /// トークン取得
        /// </summary>
        public static ApiRequest<UserCreateTokenResponse> UserCreateToken(UserCreateTokenRequest request) 
        {
            // create path and map variables
            var path = "/api/User/CreateToken";
            var queryParams = new Dictionary<string, string>();

            // The returned ApiRequest is typed to UserCreateTokenResponse, and this class stores
            // nothing from it.
            return ApiClient.CallApi<UserCreateTokenResponse>(ApiClient.Settings.UserCreateToken, "POST", path, queryParams, request);
        }
        /// <summary>
        /// 新規登録
        /// </summary>
        public static ApiRequest<UserEntryResponse> UserEntry(UserEntryRequest request) 
        {
            // create path and map variables
            var path = "/api/User/Entry";
            var queryParams = new Dictionary<string, string>();

            // Entry, CreateToken and Login are independent static calls here, and none of them
            // reads or writes shared state in this class.
            return ApiClient.CallApi<UserEntryResponse>(ApiClient.Settings.UserEntry, "POST", path, queryParams, request);
        }
        /// <summary>
        /// ログイン
        /// </summary>
        public static ApiRequest<UserLoginResponse> UserLogin(UserLoginRequest request) 
        {
            // create path and map variables
            var path = "/api/User/Login";
            var queryParams = new Dictionary<string, string>();

            // At this layer, login differs from the other wrappers only in its path, its types and
            // its Settings member.
            return ApiClient.CallApi<UserLoginResponse>(ApiClient.Settings.UserLogin, "POST", path, queryParams, request);
        }
        /// <summary>
        /// マナジュエルの詳細数
        /// </summary>
        public static ApiRequest<UserManaJewelDetailResponse> UserManaJewelDetail(UserManaJewelDetailRequest request) 
        {
            // create path and map variables
            var path = "/api/User/ManaJewelDetail";
            var queryParams = new Dictionary<string, string>();

            return ApiClient.CallApi<UserManaJewelDetailResponse>(ApiClient.Settings.UserManaJewelDetail, "POST", path, queryParams, request);
        }
        /// <summary>
        /// 他プレイヤーステータス情報
        /// </summary>
        public static ApiRequest<UserOtherPlayerStatusResponse> UserOtherPlayerStatus(UserOtherPlayerStatusRequest request) 
        {
            // create path and map variables
            var path = "/api/User/OtherPlayerStatus";
            var queryParams = new Dictionary<string, string>();

            // The two status calls take different request types and use different Settings
            // members, so one cannot stand in for the other.
            return ApiClient.CallApi<UserOtherPlayerStatusResponse>(ApiClient.Settings.UserOtherPlayerStatus, "POST", path, queryParams, request);
        }
        /// <summary>
        /// プレイヤーステータス情報
        /// </summary>
        public static ApiRequest<UserPlayerStatusResponse> UserPlayerStatus(UserPlayerStatusRequest request) 
        {
            // create path and map variables
            var path = "/api/User/PlayerStatus";
            var queryParams = new Dictionary<string, string>();

            return ApiClient.CallApi<UserPlayerStatusResponse>(ApiClient.Settings.UserPlayerStatus, "POST", path, queryParams, request);
        }
        /// <summary>
        /// サポートリクエスト情報
        /// </summary>
        public static ApiRequest<UserSupportRequestInfoResponse> UserSupportRequestInfo(UserSupportRequestInfoRequest request) 
        {
            // create path and map variables
            var path = "/api/User/SupportRequestInfo";
            var queryParams = new Dictionary<string, string>();

            // Support request info goes out as POST with an empty query dictionary, like every
            // User endpoint.
            return ApiClient.CallApi<UserSupportRequestInfoResponse>(ApiClient.Settings.UserSupportRequestInfo, "POST", path, queryParams, request);
        }
        /// <summary>
        /// チュートリアル表示更新
        /// </summary>
        public static ApiRequest<UserUpdateTutorialDispResponse> UserUpdateTutorialDisp(UserUpdateTutorialDispRequest request) 
        {
            // create path and map variables
            var path = "/api/User/UpdateTutorialDisp";
            var queryParams = new Dictionary<string, string>();

            // The tutorial display update forwards the caller's request as is; this class adds no
            // flag or state of its own.
            return ApiClient.CallApi<UserUpdateTutorialDispResponse>(ApiClient.Settings.UserUpdateTutorialDisp, "POST", path, queryParams, request);
        }
    }
}
