/*
 * Wraps the Version endpoint as one static method that posts a VersionIndexRequest to the bare
 * Version path through ApiClient.CallApi, with an empty query dictionary.
 */
using System.Collections.Generic;
using Realize.Net;
using Realize.Net.Model;

namespace Realize.Net.Api
{
    public static class VersionApi
    {
        /// <summary>
        /// バージョン情報取得
        /// </summary>
        public static ApiRequest<VersionIndexResponse> VersionIndex(VersionIndexRequest request) 
        {
            // create path and map variables
            var path = "/api/Version";
            var queryParams = new Dictionary<string, string>();

            return ApiClient.CallApi<VersionIndexResponse>(ApiClient.Settings.VersionIndex, "POST", path, queryParams, request);
        }
    }
}
