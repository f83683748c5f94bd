/*
 * Wraps the SecurityKey endpoint as one static method that posts a SecuritKeyGetRequest through
 * ApiClient.CallApi, with no query parameters.
 */
using System.Collections.Generic;
using Realize.Net;
using Realize.Net.Model;

namespace Realize.Net.Api
{
    public static class SecurityKeyApi
    {
        public static ApiRequest<SecuritKeyGetResponse> SecurityKeyGet(SecuritKeyGetRequest request) 
        {
            // create path and map variables
            var path = "/Api/SecurityKey";
            var queryParams = new Dictionary<string, string>();

            return ApiClient.CallApi<SecuritKeyGetResponse>(ApiClient.Settings.SecurityKeyGet, "POST", path, queryParams, request);
        }
    }
}
