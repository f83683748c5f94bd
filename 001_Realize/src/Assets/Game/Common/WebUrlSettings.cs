using System;
using Realize.Net.Api;

namespace Assets.Game.Common
{
    /// <summary>
    /// Addresses of the web pages the client opens: the API server's (ApiClient.ServerUrl, a setting) and the web
    /// pages' base from the setting REALIZE_WEB_URL; both default to this machine.
    /// </summary>
    public static class WebUrlSettings
    {
        public const string WebUrlSetting = "REALIZE_WEB_URL";

        public static string BASE_API_URL { get { return ApiClient.ServerUrl; } }

        public static string BASE_WEB_URL
        {
            get { return (Environment.GetEnvironmentVariable(WebUrlSetting) ?? "http://127.0.0.1:5080/web").TrimEnd('/'); }
        }

        public static string GACHARATE_URL { get { return BASE_WEB_URL + "/gacha/rate.html"; } }
    }
}
