using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Security.Cryptography;
using System.Text;
using System.Threading.Tasks;
using Newtonsoft.Json;
using UnityEngine;
using UnityEngine.Events;
using Realize.Net.Model;
using Realize.Api.Models.Enums;

namespace Realize.Net.Api
{
    [Serializable]
    public class ApiRequestEvent : UnityEvent<ApiRequest> { }

    /// <summary>
    /// Sends every endpoint's request. Connection.Server: JSON over HTTP to ServerUrl (env REALIZE_SERVER_URL,
    /// default http://127.0.0.1:5080); Connection.FakeResponse: the file FakeResponseFolder/PATH.json (env
    /// REALIZE_FAKE_RESPONSE_DIR, default FakeResponse beside the program). An answer with status 400 or more is a
    /// server error ({"ErrorCode": "..."}); no answer is a connection error. Both raise their event.
    /// </summary>
    public partial class ApiClient : SingletonMonoBehaviour<ApiClient>
    {
        public static string ServerUrl = Environment.GetEnvironmentVariable("REALIZE_SERVER_URL") ?? "http://127.0.0.1:5080";
        public static string FakeResponseFolder = Environment.GetEnvironmentVariable("REALIZE_FAKE_RESPONSE_DIR")
            ?? Path.Combine(AppContext.BaseDirectory, "FakeResponse");

        static readonly HttpClient http = new HttpClient();
        static TimeSpan serverTimeOffset;

        /// <summary>The server's clock, as read from the Date of its last answer.</summary>
        public static DateTime ServerTime { get { return DateTime.Now + serverTimeOffset; } }

        public ApiRequestEvent connectionError = new ApiRequestEvent();
        public ApiRequestEvent serverError = new ApiRequestEvent();

        string token, uuid, publicKey, signatureKey;
        readonly List<ApiRequest> running = new List<ApiRequest>();

        public static ApiRequest<T> CallApi<T>(Connection connection, string verb, string path, Dictionary<string, string> query, RequestModel request)
        {
            var api = new ApiRequest<T>(connection, verb, path, query, request);
            api.Send();
            return api;
        }

        public static ApiRequest CallApi(Connection connection, string verb, string path, Dictionary<string, string> query, RequestModel request)
        {
            var api = new ApiRequest(connection, verb, path, query, request);
            api.Send();
            return api;
        }

        /// <summary>The device kind sent at token creation and entry: Apple on iOS, Android elsewhere.</summary>
        public static DeviceType GetDeviceType()
        {
#if UNITY_IOS
            return DeviceType.Apple;
#else
            return DeviceType.Android;
#endif
        }

        public static string ParameterToString(object obj)
        {
            if (obj is DateTime) return ((DateTime)obj).ToString("o");
            return Convert.ToString(obj, System.Globalization.CultureInfo.InvariantCulture);
        }

        public void SetToken(string token) { this.token = token; }
        public void SetUuid(string uuid) { this.uuid = uuid; }
        public void SetPublicKey(string key) { publicKey = key; }
        public void SetSignatureKey(string key) { signatureKey = key; }
        public string GetVersion() { return Application.version; }

        internal Task<ApiRequest.Reply> Send(ApiRequest api)
        {
            if (!running.Contains(api)) running.Add(api);
            if (api.connection == Connection.FakeResponse) return Task.FromResult(FakeReply(api.path));
            string url = ServerUrl.TrimEnd('/') + api.path;
            if (api.query != null && api.query.Count > 0)
                url += "?" + string.Join("&", api.query.Select(kv => Uri.EscapeDataString(kv.Key) + "=" + Uri.EscapeDataString(kv.Value ?? "")));
            var msg = new HttpRequestMessage(new HttpMethod(api.verb), url);
            string body = api.request == null ? null
                : JsonConvert.SerializeObject(api.request, new JsonSerializerSettings { NullValueHandling = NullValueHandling.Ignore });
            if (body != null) msg.Content = new StringContent(body, Encoding.UTF8, "application/json");
            AddHeaders(msg, body);
            return SendHttp(msg);
        }

        /// <summary>Token, uuid, version and public key go as headers; with a signature key the body is signed (HMAC-SHA256).</summary>
        void AddHeaders(HttpRequestMessage msg, string body)
        {
            if (token != null) msg.Headers.TryAddWithoutValidation("Authorization", "Bearer " + token);
            if (uuid != null) msg.Headers.TryAddWithoutValidation("X-Uuid", uuid);
            if (publicKey != null) msg.Headers.TryAddWithoutValidation("X-Public-Key", publicKey);
            msg.Headers.TryAddWithoutValidation("X-Version", GetVersion());
            if (signatureKey != null)
                using (var h = new HMACSHA256(Encoding.UTF8.GetBytes(signatureKey)))
                    msg.Headers.TryAddWithoutValidation("X-Signature", Convert.ToBase64String(h.ComputeHash(Encoding.UTF8.GetBytes(body ?? ""))));
        }

        static async Task<ApiRequest.Reply> SendHttp(HttpRequestMessage msg)
        {
            using (msg)
            using (var res = await http.SendAsync(msg).ConfigureAwait(false))
                return new ApiRequest.Reply { status = (int)res.StatusCode, text = await res.Content.ReadAsStringAsync().ConfigureAwait(false), date = res.Headers.Date };
        }

        static ApiRequest.Reply FakeReply(string path)
        {
            string file = Path.Combine(FakeResponseFolder, path.TrimStart('/') + ".json");
            if (!File.Exists(file)) return new ApiRequest.Reply { status = 404, text = "{\"ErrorCode\":\"NotFound\"}" };
            string text = File.ReadAllText(file);
            var obj = Newtonsoft.Json.Linq.JToken.Parse(text) as Newtonsoft.Json.Linq.JObject;
            return new ApiRequest.Reply { status = obj != null && obj["ErrorCode"] != null ? 400 : 200, text = text };
        }

        /// <summary>Finishes the requests whose answer is in and raises connectionError / serverError for the failed ones.</summary>
        void Update()
        {
            foreach (var api in running.ToArray())
            {
                if (!api.TryFinish()) continue;
                running.Remove(api);
                if (api.date.HasValue) serverTimeOffset = api.date.Value.LocalDateTime - DateTime.Now;
                if (api.IsConnectionError) connectionError.Invoke(api);
                else if (api.IsError) serverError.Invoke(api);
            }
        }
    }
}
