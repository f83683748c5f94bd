/*
 * Cache client choices. WebCache, Redis and OnMemoryCache are marked Obsolete, each with a message
 * naming a replacement, so using them gives a warning. Redis2 and OnMemoryCache2 keep the values 3
 * and 5.
 */
using System;

namespace Realize.Api.Models.Enums
{
    // キャッシュクライアントタイプ
    internal enum CacheClientType
    {
        None                = 0,

        [Obsolete("OnMemoryCacheを使用してください。")]
        WebCache            = 1,

        [Obsolete("Redis2を使用してください。")]
        Redis               = 2,
        Redis2              = 3,

        [Obsolete("OnMemoryCache2を使用してください。")]
        OnMemoryCache       = 4,
        OnMemoryCache2       = 5,
    }
}
