/*
 * Wraps the Photon/Configs endpoint as one static method that posts a PhotonConfigsRequest through
 * ApiClient.CallApi with an empty query dictionary and returns the typed ApiRequest.
 */
using System.Collections.Generic;
using Realize.Net;
using Realize.Net.Model;

namespace Realize.Net.Api
{
    public static class PhotonApi
    {
        /// <summary>
        /// Photonの設定情報
        /// </summary>
        public static ApiRequest<PhotonConfigsResponse> PhotonConfigs(PhotonConfigsRequest request) 
        {
            // create path and map variables
            var path = "/Api/Photon/Configs";
            var queryParams = new Dictionary<string, string>();

            return ApiClient.CallApi<PhotonConfigsResponse>(ApiClient.Settings.PhotonConfigs, "POST", path, queryParams, request);
        }
    }
}
