/*
 * Wraps the ManaBoard POST endpoints as four static methods. Each method turns a typed request
 * into an ApiRequest: it sets a fixed path string, builds an empty query dictionary, and passes
 * both with the request to ApiClient.CallApi. It also passes the ApiClient.Settings member that
 * has the same name as the method. The class has no fields, so it keeps nothing between calls.
 */
using System.Collections.Generic;
using Realize.Net;
using Realize.Net.Model;

namespace Realize.Net.Api
{
    public static class ManaBoardApi
    {
        /// <summary>
        /// 一括
        /// </summary>
        public static ApiRequest<ManaBoardMultipleOpenByItemResponse> ManaBoardMultipleOpenByItem(ManaBoardMultipleOpenRequest request) 
        {
            // create path and map variables
            var path = "/api/ManaBoard/MultipleOpenByItem";
            var queryParams = new Dictionary<string, string>();

            // The request is handed on without being read or changed. Both multiple-open variants
            // take the same ManaBoardMultipleOpenRequest type and differ only in path, Settings
            // member and response type.
            return ApiClient.CallApi<ManaBoardMultipleOpenByItemResponse>(ApiClient.Settings.ManaBoardMultipleOpenByItem, "POST", path, queryParams, request);
        }
        /// <summary>
        /// 一括
        /// </summary>
        public static ApiRequest<ManaBoardOpenByJewelResponse> ManaBoardMultipleOpenByJewel(ManaBoardMultipleOpenRequest request) 
        {
            // create path and map variables
            var path = "/api/ManaBoard/MultipleOpenByJewel";
            var queryParams = new Dictionary<string, string>();

            // This multiple-open variant is typed to ManaBoardOpenByJewelResponse, the same
            // response type as the single ManaBoardOpenByJewel call below, so callers of either
            // read the result through one type.
            return ApiClient.CallApi<ManaBoardOpenByJewelResponse>(ApiClient.Settings.ManaBoardMultipleOpenByJewel, "POST", path, queryParams, request);
        }
        /// <summary>
        /// 処理
        /// </summary>
        public static ApiRequest<ManaBoardOpenByItemResponse> ManaBoardOpen(ManaBoardOpenRequest request) 
        {
            // create path and map variables
            var path = "/api/ManaBoard/Open";
            var queryParams = new Dictionary<string, string>();

            // The response type here is ManaBoardOpenByItemResponse although the path ends only in
            // Open; the generic argument alone fixes the ApiRequest type the caller receives.
            return ApiClient.CallApi<ManaBoardOpenByItemResponse>(ApiClient.Settings.ManaBoardOpen, "POST", path, queryParams, request);
        }
        /// <summary>
        /// 処理
        /// </summary>
        public static ApiRequest<ManaBoardOpenByJewelResponse> ManaBoardOpenByJewel(ManaBoardOpenRequest request) 
        {
            // create path and map variables
            var path = "/api/ManaBoard/OpenByJewel";
            var queryParams = new Dictionary<string, string>();

            return ApiClient.CallApi<ManaBoardOpenByJewelResponse>(ApiClient.Settings.ManaBoardOpenByJewel, "POST", path, queryParams, request);
        }
    }
}
