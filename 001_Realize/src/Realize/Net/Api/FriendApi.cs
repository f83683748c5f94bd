/*
 * Wraps the friend endpoints for listing friends, follows, followers and active friends, as well
 * as entry, absolve, search, settings, profile update and the friend menu. Every method POSTs its
 * own request model to a fixed /Api/Friend path with an empty query through ApiClient.CallApi.
 * Each passes the ApiClient.Settings member of the same name and returns an ApiRequest typed with
 * the matching response model. The methods share no state and can be called in any order.
 */
using System.Collections.Generic;
using Realize.Net.Model;

namespace Realize.Net.Api {
  public static class FriendApi {
    /// <summary>
    /// Friend-I1 フレンド一覧
    /// </summary>
    public static ApiRequest<FriendIndexResponse> FriendIndex (FriendIndexRequest request) {

      // The index endpoint is the bare /Api/Friend path with no action segment, while every other
      // method in this class appends its action name.
      const string path = "/Api/Friend";
      // The query is left empty, as in every method in this class, so the request argument is the
      // only caller data passed on.
      var query = new Dictionary<string, string>() {
      };

      return ApiClient.CallApi<FriendIndexResponse>(ApiClient.Settings.FriendIndex, "POST", path, query, request);
    }

    /// <summary>
    /// Friend-A1 許す
    /// </summary>
    public static ApiRequest<FriendAbsolveResponse> FriendAbsolve (FriendAbsolveRequest request) {

      const string path = "/Api/Friend/Absolve";
      var query = new Dictionary<string, string>() {
      };

      // The request model, the response model and the settings member all carry the FriendAbsolve
      // name, so renaming the endpoint means changing all three together.
      return ApiClient.CallApi<FriendAbsolveResponse>(ApiClient.Settings.FriendAbsolve, "POST", path, query, request);
    }

    /// <summary>
    /// Friend-A1 アクティブなフレンド一覧
    /// </summary>
    public static ApiRequest<FriendActiveFriendsResponse> FriendActiveFriends (FriendActiveFriendsRequest request) {

      const string path = "/Api/Friend/ActiveFriends";
      var query = new Dictionary<string, string>() {
      };

      // Active friends, follows and followers each call their own path with their own request and
      // response models, rather than sharing one method with a filter.
      return ApiClient.CallApi<FriendActiveFriendsResponse>(ApiClient.Settings.FriendActiveFriends, "POST", path, query, request);
    }

    /// <summary>
    /// Friend-E1 登録
    /// </summary>
    public static ApiRequest<FriendEntryResponse> FriendEntry (FriendEntryRequest request) {

      const string path = "/Api/Friend/Entry";
      var query = new Dictionary<string, string>() {
      };

      return ApiClient.CallApi<FriendEntryResponse>(ApiClient.Settings.FriendEntry, "POST", path, query, request);
    }

    /// <summary>
    /// Friend-L1 フォロワー一覧
    /// </summary>
    public static ApiRequest<FriendFollowersResponse> FriendFollowers (FriendFollowersRequest request) {

      const string path = "/Api/Friend/Followers";
      var query = new Dictionary<string, string>() {
      };

      return ApiClient.CallApi<FriendFollowersResponse>(ApiClient.Settings.FriendFollowers, "POST", path, query, request);
    }

    /// <summary>
    /// Friend-F1 フォロー一覧
    /// </summary>
    public static ApiRequest<FriendFollowsResponse> FriendFollows (FriendFollowsRequest request) {

      const string path = "/Api/Friend/Follows";
      var query = new Dictionary<string, string>() {
      };

      return ApiClient.CallApi<FriendFollowsResponse>(ApiClient.Settings.FriendFollows, "POST", path, query, request);
    }

    /// <summary>
    /// Friend-M1 メニュー
    /// </summary>
    public static ApiRequest<FriendMenuResponse> FriendMenu (FriendMenuRequest request) {

      const string path = "/Api/Friend/Menu";
      var query = new Dictionary<string, string>() {
      };

      return ApiClient.CallApi<FriendMenuResponse>(ApiClient.Settings.FriendMenu, "POST", path, query, request);
    }

    /// <summary>
    /// Friend-FP1 プロフィール更新
    /// </summary>
    public static ApiRequest<FriendProfileUpdateResponse> FriendProfileUpdate (FriendProfileUpdateRequest request) {

      const string path = "/Api/Friend/ProfileUpdate";
      var query = new Dictionary<string, string>() {
      };

      // Profile changes are sent with POST, the same as the read calls, because this class uses no
      // PUT or DELETE verbs.
      return ApiClient.CallApi<FriendProfileUpdateResponse>(ApiClient.Settings.FriendProfileUpdate, "POST", path, query, request);
    }

    /// <summary>
    /// Friend-S1 検索
    /// </summary>
    public static ApiRequest<FriendSearchResponse> FriendSearch (FriendSearchRequest request) {

      const string path = "/Api/Friend/Search";
      var query = new Dictionary<string, string>() {
      };

      return ApiClient.CallApi<FriendSearchResponse>(ApiClient.Settings.FriendSearch, "POST", path, query, request);
    }

    /// <summary>
    /// Friend-S1 設定
    /// </summary>
    public static ApiRequest<FriendSettingResponse> FriendSetting (FriendSettingRequest request) {

      const string path = "/Api/Friend/Setting";
      var query = new Dictionary<string, string>() {
      };

      return ApiClient.CallApi<FriendSettingResponse>(ApiClient.Settings.FriendSetting, "POST", path, query, request);
    }
  }
}
