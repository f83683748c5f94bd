/*
 * Wraps the gacha endpoints for discount info, running a gacha, general info, the probability list
 * and tutorial probability fixing. Each method POSTs its request model to a fixed path with an
 * empty query through ApiClient.CallApi. It uses the ApiClient.Settings member of the same name
 * and returns an ApiRequest typed with the response model.
 */
using System.Collections.Generic;
using Realize.Net.Model;

namespace Realize.Net.Api {
  public static class GachaApi {
    /// <summary>
    /// Gacha-D1 ガチャの割引情報を取得する
    /// </summary>
    public static ApiRequest<GachaDiscountInfoResponse> GachaDiscountInfo (GachaDiscountInfoRequest request) {

      // These paths start with a lowercase /api/, while the other classes use /Api/. The string is
      // passed to CallApi unchanged, so its case is part of the request as sent.
      const string path = "/api/Gacha/DiscountInfo";
      var query = new Dictionary<string, string>() {
      };

      return ApiClient.CallApi<GachaDiscountInfoResponse>(ApiClient.Settings.GachaDiscountInfo, "POST", path, query, request);
    }

    /// <summary>
    /// Gacha-E1 ガチャを実行する
    /// </summary>
    public static ApiRequest<GachaExecResponse> GachaExec (GachaExecRequest request) {

      const string path = "/api/Gacha/Exec";
      var query = new Dictionary<string, string>() {
      };

      // Running a gacha uses POST in the same way as the read-only calls, so the verb does not
      // distinguish reading from executing.
      return ApiClient.CallApi<GachaExecResponse>(ApiClient.Settings.GachaExec, "POST", path, query, request);
    }

    /// <summary>
    /// Gacha-I1 ガチャの情報を取得する
    /// </summary>
    public static ApiRequest<GachaInfoResponse> GachaInfo (GachaInfoRequest request) {

      const string path = "/api/Gacha/Info";
      var query = new Dictionary<string, string>() {
      };

      return ApiClient.CallApi<GachaInfoResponse>(ApiClient.Settings.GachaInfo, "POST", path, query, request);
    }

    /// <summary>
    /// Gacha-P1 ガチャの確率一覧を返す
    /// </summary>
    public static ApiRequest<GachaPercentageListResponse> GachaPercentageList (GachaPercentageListRequest request) {

      const string path = "/api/Gacha/PercentageList";
      var query = new Dictionary<string, string>() {
      };

      return ApiClient.CallApi<GachaPercentageListResponse>(ApiClient.Settings.GachaPercentageList, "POST", path, query, request);
    }

    /// <summary>
    /// Gacha-T1 チュートリアルガチャ確率修正を行う
    /// </summary>
    public static ApiRequest<GachaTutorialFixingResponse> GachaTutorialFixing (GachaTutorialFixingRequest request) {

      const string path = "/api/Gacha/TutorialFixing";
      var query = new Dictionary<string, string>() {
      };

      return ApiClient.CallApi<GachaTutorialFixingResponse>(ApiClient.Settings.GachaTutorialFixing, "POST", path, query, request);
    }
  }
}
