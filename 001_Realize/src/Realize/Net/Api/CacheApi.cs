/*
 * Wraps the server's cache-administration endpoints as static calls. Each method fixes its
 * endpoint path and builds an empty query dictionary. It then passes these, along with the verb
 * POST, the matching ApiClient.Settings member and the caller's request, to ApiClient.CallApi, and
 * returns the ApiRequest that CallApi produces. The clear, remove and warm-up calls return an
 * untyped ApiRequest, while find and keys return one typed with their response model. No state is
 * kept here, so the calls can be made in any order.
 */
using System.Collections.Generic;
using Realize.Net.Model;

namespace Realize.Net.Api {
  public static class CacheApi {
    /// <summary>
    /// Cache-CH9 ミッションアセンブリキャッシュを削除
    /// </summary>
    public static ApiRequest CacheClearMissionAssemblyCache (BaseRequest request) {

      const string path = "/Api/Cache/ClearMissionAssemblyCache";
      // The query stays empty, so any data for this endpoint can only reach CallApi through the
      // request argument.
      var query = new Dictionary<string, string>() {
      };

      return ApiClient.CallApi(ApiClient.Settings.CacheClearMissionAssemblyCache, "POST", path, query, request);
    }

    /// <summary>
    /// Cache-CM9 インメモリキャッシュ：全データを削除
    /// </summary>
    public static ApiRequest CacheClearOnMemoryCache (BaseRequest request) {

      const string path = "/Api/Cache/ClearOnMemoryCache";
      var query = new Dictionary<string, string>() {
      };

      return ApiClient.CallApi(ApiClient.Settings.CacheClearOnMemoryCache, "POST", path, query, request);
    }

    /// <summary>
    /// Cache-CM2 インメモリキャッシュ：データを取得
    /// </summary>
    public static ApiRequest<FindOnMemoryCacheResponse> CacheFindOnMemoryCache (FindOnMemoryCacheRequest request) {

      const string path = "/Api/Cache/FindOnMemoryCache";
      var query = new Dictionary<string, string>() {
      };

      return ApiClient.CallApi<FindOnMemoryCacheResponse>(ApiClient.Settings.CacheFindOnMemoryCache, "POST", path, query, request);
    }

    /// <summary>
    /// This method has no summary, unlike its neighbours. It takes only a BaseRequest, so the call
    /// carries no key, and its result is typed as KeysOnMemoryCacheResponse.
    /// </summary>
    public static ApiRequest<KeysOnMemoryCacheResponse> CacheKeysOnMemoryCache (BaseRequest request) {

      const string path = "/Api/Cache/KeysOnMemoryCache";
      var query = new Dictionary<string, string>() {
      };

      return ApiClient.CallApi<KeysOnMemoryCacheResponse>(ApiClient.Settings.CacheKeysOnMemoryCache, "POST", path, query, request);
    }

    /// <summary>
    /// Cache-RM1 インメモリキャッシュ：単体削除
    /// </summary>
    public static ApiRequest CacheRemoveOnMemoryCache (RemoveOnMemoryCacheRequest request) {

      const string path = "/Api/Cache/RemoveOnMemoryCache";
      var query = new Dictionary<string, string>() {
      };

      return ApiClient.CallApi(ApiClient.Settings.CacheRemoveOnMemoryCache, "POST", path, query, request);
    }

    /// <summary>
    /// Cache-WM1 インメモリキャッシュ：ウォームアップ処理
    /// </summary>
    public static ApiRequest CacheWarmingUpOnMemoryCache (BaseRequest request) {

      const string path = "/Api/Cache/WarmingUpOnMemoryCache";
      var query = new Dictionary<string, string>() {
      };

      return ApiClient.CallApi(ApiClient.Settings.CacheWarmingUpOnMemoryCache, "POST", path, query, request);
    }
  }
}
