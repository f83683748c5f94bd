/*
 * Groups four MyRoom endpoints, each a static method with no state that pairs a fixed POST path
 * with the same-named ApiClient.Settings member and forwards the caller's request to
 * ApiClient.CallApi. Two of them target the time interval bonus, one at TimeIntervalBonusInfo and
 * one at GetTimeIntervalBonus. The class sets no order between those two calls.
 */
using System.Collections.Generic;
using Realize.Net;
using Realize.Net.Model;

namespace Realize.Net.Api
{
    public static class MyRoomApi
    {
        /// <summary>
        /// マイルーム情報
        /// </summary>
        public static ApiRequest<MyRoomIndexResponse> MyRoomIndex(MyRoomIndexRequest request) 
        {
            // create path and map variables
            var path = "/api/MyRoom";
            var queryParams = new Dictionary<string, string>();

            // The index endpoint uses the bare MyRoom path with no action segment, while its
            // Settings member is still named MyRoomIndex.
            return ApiClient.CallApi<MyRoomIndexResponse>(ApiClient.Settings.MyRoomIndex, "POST", path, queryParams, request);
        }
        /// <summary>
        /// 時間経過ボーナス受け取り
        /// </summary>
        public static ApiRequest<MyRoomGetTimeIntervalBonusResponse> MyRoomGetTimeIntervalBonus(MyRoomGetTimeIntervalBonusRequest request) 
        {
            // create path and map variables
            var path = "/api/MyRoom/GetTimeIntervalBonus";
            var queryParams = new Dictionary<string, string>();

            return ApiClient.CallApi<MyRoomGetTimeIntervalBonusResponse>(ApiClient.Settings.MyRoomGetTimeIntervalBonus, "POST", path, queryParams, request);
        }
        /// <summary>
        /// マイルームホーム画面情報
        /// </summary>
        public static ApiRequest<MyRoomHomeInfoResponse> MyRoomHomeInfo(MyRoomHomeInfoRequest request) 
        {
            // create path and map variables
            var path = "/api/MyRoom/HomeInfo";
            var queryParams = new Dictionary<string, string>();

            // HomeInfo has its own request and response types, separate from the index call above,
            // so the two cannot be swapped by changing only the path.
            return ApiClient.CallApi<MyRoomHomeInfoResponse>(ApiClient.Settings.MyRoomHomeInfo, "POST", path, queryParams, request);
        }
        /// <summary>
        /// 時間経過ボーナス情報
        /// </summary>
        public static ApiRequest<MyRoomTimeIntervalBonusInfoResponse> MyRoomTimeIntervalBonusInfo(MyRoomTimeIntervalBonusInfoRequest request) 
        {
            // create path and map variables
            var path = "/api/MyRoom/TimeIntervalBonusInfo";
            var queryParams = new Dictionary<string, string>();

            // Info and Get for the time interval bonus are separate calls; nothing here copies a
            // value from one response into the other's request.
            return ApiClient.CallApi<MyRoomTimeIntervalBonusInfoResponse>(ApiClient.Settings.MyRoomTimeIntervalBonusInfo, "POST", path, queryParams, request);
        }
    }
}
