/*
 * Wraps debug endpoints that read, set and delete the server time and the per-client time and
 * offsets, plus a stress-test setup call. Reads use GET with no request object: the global reads
 * send an empty query, and the personal reads add publicId to the query when it is given. Updates
 * use PUT and deletes use DELETE, passing the caller's request object, except
 * DebugClearServerTime, which passes null. Each call goes through ApiClient.CallApi with its own
 * ApiClient.Settings member, and no state is kept between calls.
 */
using System.Collections.Generic;
using Realize.Net.Model;

namespace Realize.Net.Api {
  public static class DebugApi {
    /// <summary>
    /// Debug-CP1 クライアント時刻削除
    /// </summary>
    public static ApiRequest DebugClearPersonalServerTime (DebugClearPersonalServerTimeRequest request) {

      const string path = "/Api/Debug/DeletePersonalServerTime";
      var query = new Dictionary<string, string>() {
      };

      // DELETE is paired with the caller's request object here, whereas the global clear below
      // passes null.
      return ApiClient.CallApi(ApiClient.Settings.DebugClearPersonalServerTime, "DELETE", path, query, request);
    }

    /// <summary>
    /// サーバ時刻削除
    /// </summary>
    public static ApiRequest DebugClearServerTime () {

      const string path = "/Api/Debug/DeleteServerTime";
      var query = new Dictionary<string, string>() {
      };

      // The method takes no parameters and passes null as the request, so CallApi gets only the
      // settings member, the verb, the path and the empty query.
      return ApiClient.CallApi(ApiClient.Settings.DebugClearServerTime, "DELETE", path, query, null);
    }

    /// <summary>
    /// Debug-PO2 クライアントオフセット時刻取得
    /// </summary>
    /// <param name="publicId">publicIdによってオフセット時刻を取得</param>
    public static ApiRequest<DebugPersonalServerOffsetTimeResponse> DebugPersonalServerOffsetTime (string publicId) {

      const string path = "/Api/Debug/PersonalServerOffsetTime";
      var query = new Dictionary<string, string>() {
      };
      // A null publicId leaves the dictionary empty, so the GET goes out with no query parameters.
      // Any other value is converted by ApiClient.ParameterToString and added under the key
      // publicId.
      if (publicId != null) {
        query["publicId"] = ApiClient.ParameterToString(publicId);
      }

      // GET calls here pass null as the request, so publicId reaches CallApi only through the
      // query built above.
      return ApiClient.CallApi<DebugPersonalServerOffsetTimeResponse>(ApiClient.Settings.DebugPersonalServerOffsetTime, "GET", path, query, null);
    }

    /// <summary>
    /// Debug-P1 クライアント時刻取得
    /// </summary>
    /// <param name="publicId">publicIdによってクライアント時刻を取得</param>
    public static ApiRequest<DebugPersonalServerTimeResponse> DebugPersonalServerTime (string publicId) {

      const string path = "/Api/Debug/PersonalServerTime";
      var query = new Dictionary<string, string>() {
      };
      // This follows the same null rule as the offset lookup: when publicId is null, the key is
      // left out of the query entirely.
      if (publicId != null) {
        query["publicId"] = ApiClient.ParameterToString(publicId);
      }

      return ApiClient.CallApi<DebugPersonalServerTimeResponse>(ApiClient.Settings.DebugPersonalServerTime, "GET", path, query, null);
    }

    /// <summary>
    /// Debug-O1 オフセット時刻取得
    /// </summary>
    public static ApiRequest<DebugServerOffsetTimeResponse> DebugServerOffsetTime () {

      const string path = "/Api/Debug/ServerOffsetTime";
      var query = new Dictionary<string, string>() {
      };

      return ApiClient.CallApi<DebugServerOffsetTimeResponse>(ApiClient.Settings.DebugServerOffsetTime, "GET", path, query, null);
    }

    /// <summary>
    /// Debug-C1 サーバ時刻取得
    /// </summary>
    public static ApiRequest<DebugServerTimeResponse> DebugServerTime () {

      const string path = "/Api/Debug/ServerTime";
      var query = new Dictionary<string, string>() {
      };

      return ApiClient.CallApi<DebugServerTimeResponse>(ApiClient.Settings.DebugServerTime, "GET", path, query, null);
    }

    /// <summary>
    /// 各パラメータを開発サーバにセットアップする（テスト用AP）
    /// </summary>
    public static ApiRequest<BaseResponse> DebugStressTestSetUp (BaseRequest request) {

      const string path = "/Api/Debug/StressTestSetUp";
      var query = new Dictionary<string, string>() {
      };

      // This POST is typed with the shared BaseResponse model rather than an endpoint-specific
      // response, unlike the untyped update and clear calls in this class.
      return ApiClient.CallApi<BaseResponse>(ApiClient.Settings.DebugStressTestSetUp, "POST", path, query, request);
    }

    /// <summary>
    /// クライアントオフセット時刻更新
    /// </summary>
    public static ApiRequest DebugUpdatePersonalServerOffsetTime (DebugUpdatePersonalServerOffsetTimeRequest request) {

      const string path = "/Api/Debug/UpdatePersonalServerOffsetTime";
      var query = new Dictionary<string, string>() {
      };

      // Updates use PUT, and each passes its own request model; the other update methods in this
      // class follow the same shape.
      return ApiClient.CallApi(ApiClient.Settings.DebugUpdatePersonalServerOffsetTime, "PUT", path, query, request);
    }

    /// <summary>
    /// クライアント時刻更新
    /// </summary>
    public static ApiRequest DebugUpdatePersonalServerTime (DebugUpdatePersonalServerTimeRequest request) {

      const string path = "/Api/Debug/UpdatePersonalServerTime";
      var query = new Dictionary<string, string>() {
      };

      return ApiClient.CallApi(ApiClient.Settings.DebugUpdatePersonalServerTime, "PUT", path, query, request);
    }

    /// <summary>
    /// オフセット時刻更新
    /// </summary>
    public static ApiRequest DebugUpdateServerOffsetTime (DebugUpdateServerOffsetTimeRequest request) {

      const string path = "/Api/Debug/UpdateServerOffsetTime";
      var query = new Dictionary<string, string>() {
      };

      return ApiClient.CallApi(ApiClient.Settings.DebugUpdateServerOffsetTime, "PUT", path, query, request);
    }

    /// <summary>
    /// サーバ時刻更新
    /// </summary>
    public static ApiRequest DebugUpdateServerTime (DebugUpdateServerTimeRequest request) {

      const string path = "/Api/Debug/UpdateServerTime";
      var query = new Dictionary<string, string>() {
      };

      return ApiClient.CallApi(ApiClient.Settings.DebugUpdateServerTime, "PUT", path, query, request);
    }
  }
}
