/*
 * Wraps the Mission/Actives and Mission/RewardReceive endpoints as static methods. Each hands its
 * request to ApiClient.CallApi as a POST, with no query parameters and the same-named Settings
 * member.
 */
using System.Collections.Generic;
using Realize.Net;
using Realize.Net.Model;

namespace Realize.Net.Api
{
    public static class MissionApi
    {
        /// <summary>
        /// ミッション一覧
        /// </summary>
        public static ApiRequest<MissionActivesResponse> MissionActives(MissionActivesRequest request) 
        {
            // create path and map variables
            var path = "/Api/Mission/Actives";
            var queryParams = new Dictionary<string, string>();

            // Paths in this class begin with a capital "Api" segment, unlike the lower-case "api"
            // used in some other wrappers; the string is passed on exactly as written.
            return ApiClient.CallApi<MissionActivesResponse>(ApiClient.Settings.MissionActives, "POST", path, queryParams, request);
        }
        /// <summary>
        /// miniミッション受取
        /// </summary>
        public static ApiRequest<MissionRewardReceiveResponse> MissionRewardReceive(MissionRewardReceiveRequest request) 
        {
            // create path and map variables
            var path = "/Api/Mission/RewardReceive";
            var queryParams = new Dictionary<string, string>();

            return ApiClient.CallApi<MissionRewardReceiveResponse>(ApiClient.Settings.MissionRewardReceive, "POST", path, queryParams, request);
        }
    }
}
