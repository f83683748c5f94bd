/*
 * Wraps four Quest endpoints (Info, ExecStart, Continue and ExecResult) as static methods with no
 * state. Each one builds a fixed POST path and an empty query dictionary. It then hands the
 * request and its same-named ApiClient.Settings member to ApiClient.CallApi. This class does not
 * check or enforce any order between starting, continuing and finishing a quest, so each call
 * stands on its own.
 */
using System.Collections.Generic;
using Realize.Net;
using Realize.Net.Model;

namespace Realize.Net.Api
{
    public static class QuestApi
    {
        /// <summary>
        /// Questを続行する処理
        /// </summary>
        public static ApiRequest<QuestContinueResponse> QuestContinue(QuestContinueRequest request) 
        {
            // create path and map variables
            var path = "/api/Quest/Continue";
            var queryParams = new Dictionary<string, string>();

            // The generic argument must match the response type the caller reads, since the
            // returned ApiRequest is typed by it and nothing here converts between quest response
            // types.
            return ApiClient.CallApi<QuestContinueResponse>(ApiClient.Settings.QuestContinue, "POST", path, queryParams, request);
        }
        /// <summary>
        /// Questを終了する処理
        /// </summary>
        public static ApiRequest<QuestExecResultResponse> QuestExecResult(QuestExecResultRequest request) 
        {
            // create path and map variables
            var path = "/api/Quest/ExecResult";
            var queryParams = new Dictionary<string, string>();

            return ApiClient.CallApi<QuestExecResultResponse>(ApiClient.Settings.QuestExecResult, "POST", path, queryParams, request);
        }
        /// <summary>
        /// Questを開始する処理
        /// </summary>
        public static ApiRequest<QuestExecStartResponse> QuestExecStart(QuestExecStartRequest request) 
        {
            // create path and map variables
            var path = "/api/Quest/ExecStart";
            var queryParams = new Dictionary<string, string>();

            // Start and result take separate request types, and no value from an ExecStart
            // response is carried into an ExecResult request by this class.
            return ApiClient.CallApi<QuestExecStartResponse>(ApiClient.Settings.QuestExecStart, "POST", path, queryParams, request);
        }
        /// <summary>
        /// quest情報取得
        /// </summary>
        public static ApiRequest<QuestInfoResponse> QuestInfo(QuestInfoRequest request) 
        {
            // create path and map variables
            var path = "/api/Quest/Info";
            var queryParams = new Dictionary<string, string>();

            return ApiClient.CallApi<QuestInfoResponse>(ApiClient.Settings.QuestInfo, "POST", path, queryParams, request);
        }
    }
}
