/*
 * Exposes three chat endpoints, each as a POST of the caller's typed request to a fixed /Api/Chat
 * path with an empty query, returning an ApiRequest from ApiClient.CallApi typed with the
 * endpoint's response model.
 */
using System.Collections.Generic;
using Realize.Net.Model;

namespace Realize.Net.Api {
  public static class ChatApi {
    /// <summary>
    /// Chat-G1 チャットに接続する
    /// </summary>
    public static ApiRequest<ChatGateResponse> ChatGate (ChatGateRequest request) {

      const string path = "/Api/Chat/Gate";
      var query = new Dictionary<string, string>() {
      };

      return ApiClient.CallApi<ChatGateResponse>(ApiClient.Settings.ChatGate, "POST", path, query, request);
    }

    /// <summary>
    /// チャット接続関連：ギルドメンバの接続可否判定
    /// </summary>
    public static ApiRequest<ChatIsGuildMemberResponse> ChatIsConnectable (ChatIsGuildMemberRequest request) {

      const string path = "/Api/Chat/IsConnectable";
      var query = new Dictionary<string, string>() {
      };

      // The path and the settings member use the IsConnectable name, while the request and
      // response models are the ChatIsGuildMember types.
      return ApiClient.CallApi<ChatIsGuildMemberResponse>(ApiClient.Settings.ChatIsConnectable, "POST", path, query, request);
    }

    /// <summary>
    /// Chat-RMO1 チャットルーム削除API
    /// </summary>
    public static ApiRequest<ChatRemoveRoomResponse> ChatRemoveRoom (ChatRemoveRoomRequest request) {

      const string path = "/Api/Chat/RemoveRoom";
      var query = new Dictionary<string, string>() {
      };

      return ApiClient.CallApi<ChatRemoveRoomResponse>(ApiClient.Settings.ChatRemoveRoom, "POST", path, query, request);
    }
  }
}
