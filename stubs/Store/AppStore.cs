// Stand-in for the app stores' in-app purchase service: every purchase answers unpaid unless a test sets otherwise.
using System;

namespace Store
{
    public static class AppStore
    {
        static bool paid;

        /// <summary>For tests only: what the next purchases answer.</summary>
        public static void SetAnswerForTest(bool isPaid) { paid = isPaid; }

        public static void Purchase(string productId, Action<bool> onResult) { onResult(paid); }
    }
}
