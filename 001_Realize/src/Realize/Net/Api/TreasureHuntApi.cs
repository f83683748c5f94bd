/*
 * Wraps six TreasureHunt endpoints: Info, TeamOrganization, ExecStart, ExecReturn,
 * ExecImmediateReturn and ExecRetire. Each method is static and has no state. It fixes a POST
 * path, builds an empty query dictionary, and forwards the request with its same-named
 * ApiClient.Settings member to ApiClient.CallApi. This class does not check or keep any order
 * between organizing a team, starting a hunt and ending one.
 */
using System.Collections.Generic;
using Realize.Net;
using Realize.Net.Model;

namespace Realize.Net.Api
{
    public static class TreasureHuntApi
    {
        /// <summary>
        /// Immediate return and plain return are distinct endpoints with distinct request and
        /// response types. A caller chooses between them only by which method it calls.
        /// </summary>
        public static ApiRequest<TreasureHuntExecImmediateReturnResponse> TreasureHuntExecImmediateReturn(TreasureHuntExecImmediateReturnRequest request) 
        {
            // create path and map variables
            var path = "/api/TreasureHunt/ExecImmediateReturn";
            var queryParams = new Dictionary<string, string>();

            return ApiClient.CallApi<TreasureHuntExecImmediateReturnResponse>(ApiClient.Settings.TreasureHuntExecImmediateReturn, "POST", path, queryParams, request);
        }
        /// <summary>
        /// Retire has its own path, types and Settings member, separate from both return variants.
        /// </summary>
        public static ApiRequest<TreasureHuntExecRetireResponse> TreasureHuntExecRetire(TreasureHuntExecRetireRequest request) 
        {
            // create path and map variables
            var path = "/api/TreasureHunt/ExecRetire";
            var queryParams = new Dictionary<string, string>();

            return ApiClient.CallApi<TreasureHuntExecRetireResponse>(ApiClient.Settings.TreasureHuntExecRetire, "POST", path, queryParams, request);
        }
        /// <summary>
        /// リターン
        /// </summary>
        public static ApiRequest<TreasureHuntExecReturnResponse> TreasureHuntExecReturn(TreasureHuntExecReturnRequest request) 
        {
            // create path and map variables
            var path = "/api/TreasureHunt/ExecReturn";
            var queryParams = new Dictionary<string, string>();

            return ApiClient.CallApi<TreasureHuntExecReturnResponse>(ApiClient.Settings.TreasureHuntExecReturn, "POST", path, queryParams, request);
        }
        /// <summary>
        /// Start takes a TreasureHuntExecStartRequest, and the method adds nothing to it before
        /// forwarding.
        /// </summary>
        public static ApiRequest<TreasureHuntExecStartResponse> TreasureHuntExecStart(TreasureHuntExecStartRequest request) 
        {
            // create path and map variables
            var path = "/api/TreasureHunt/ExecStart";
            var queryParams = new Dictionary<string, string>();

            return ApiClient.CallApi<TreasureHuntExecStartResponse>(ApiClient.Settings.TreasureHuntExecStart, "POST", path, queryParams, request);
        }
        /// <summary>
        /// Info is also sent as POST, like every endpoint in this class.
        /// </summary>
        public static ApiRequest<TreasureHuntInfoResponse> TreasureHuntInfo(TreasureHuntInfoRequest request) 
        {
            // create path and map variables
            var path = "/api/TreasureHunt/Info";
            var queryParams = new Dictionary<string, string>();

            return ApiClient.CallApi<TreasureHuntInfoResponse>(ApiClient.Settings.TreasureHuntInfo, "POST", path, queryParams, request);
        }
        public static ApiRequest<TreasureHuntTeamOrganizationResponse> TreasureHuntTeamOrganization(TreasureHuntTeamOrganizationRequest request) 
        {
            // create path and map variables
            var path = "/api/TreasureHunt/TeamOrganization";
            var queryParams = new Dictionary<string, string>();

            return ApiClient.CallApi<TreasureHuntTeamOrganizationResponse>(ApiClient.Settings.TreasureHuntTeamOrganization, "POST", path, queryParams, request);
        }
    }
}
