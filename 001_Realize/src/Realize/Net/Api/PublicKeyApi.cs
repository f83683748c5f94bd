/*
 * Wraps the PublicKey endpoint as one static method that posts the given request to the bare
 * PublicKey path through ApiClient.CallApi, with an empty query dictionary.
 */
using System.Collections.Generic;
using Realize.Net;
using Realize.Net.Model;

namespace Realize.Net.Api
{
    public static class PublicKeyApi
    {
        /// <summary>
        /// 公開鍵
        /// </summary>
        public static ApiRequest<PublicKeyIndexResponse> PublicKeyIndex(PublicKeyIndexRequest request) 
        {
            // create path and map variables
            var path = "/api/PublicKey";
            var queryParams = new Dictionary<string, string>();

            return ApiClient.CallApi<PublicKeyIndexResponse>(ApiClient.Settings.PublicKeyIndex, "POST", path, queryParams, request);
        }
    }
}
