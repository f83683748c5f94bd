// Stand-in for the app stores' in-app purchase service: every purchase answers unpaid.
using System;

namespace Store
{
    public static class AppStore
    {
        public static void Purchase(string productId, Action<bool> onResult) { onResult(false); }
    }
}
