/*
 * Posts a MultiplayNotificationRequest to the Multiplay/Notification path through
 * ApiClient.CallApi, using the Settings member that matches the method name.
 */
using System.Collections.Generic;
using Realize.Net;
using Realize.Net.Model;

namespace Realize.Net.Api
{
    public static class MultiplayApi
    {
        /// <summary>
        /// マルチプレイNotification
        /// </summary>
        public static ApiRequest<MultiplayNotificationResponse> MultiplayNotification(MultiplayNotificationRequest request) 
        {
            // create path and map variables
            var path = "/Api/Multiplay/Notification";
            // Left empty, so the request object is the only per-call input this method forwards.
            var queryParams = new Dictionary<string, string>();

            return ApiClient.CallApi<MultiplayNotificationResponse>(ApiClient.Settings.MultiplayNotification, "POST", path, queryParams, request);
        }
    }
}
