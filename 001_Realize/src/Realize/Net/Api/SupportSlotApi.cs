/*
 * Wraps the SupportSlot List and Update endpoints as static methods. Each posts a request to a
 * fixed capital-"Api" path through ApiClient.CallApi, with no query parameters.
 */
using System.Collections.Generic;
using Realize.Net;
using Realize.Net.Model;

namespace Realize.Net.Api
{
    public static class SupportSlotApi
    {
        /// <summary>
        /// サポートスロット一覧（疑似ユーザー）
        /// </summary>
        public static ApiRequest<SupportSlotListResponse> SupportSlotList(SupportSlotListRequest request) 
        {
            // create path and map variables
            var path = "/Api/SupportSlot/List";
            var queryParams = new Dictionary<string, string>();

            return ApiClient.CallApi<SupportSlotListResponse>(ApiClient.Settings.SupportSlotList, "POST", path, queryParams, request);
        }
        /// <summary>
        /// サポートスロット編集
        /// </summary>
        public static ApiRequest<SupportSlotUpdateResponse> SupportSlotUpdate(SupportSlotUpdateRequest request) 
        {
            // create path and map variables
            var path = "/Api/SupportSlot/Update";
            var queryParams = new Dictionary<string, string>();

            // Update posts the caller's SupportSlotUpdateRequest as is; this class reads nothing
            // back from a prior list call to fill it in.
            return ApiClient.CallApi<SupportSlotUpdateResponse>(ApiClient.Settings.SupportSlotUpdate, "POST", path, queryParams, request);
        }
    }
}
