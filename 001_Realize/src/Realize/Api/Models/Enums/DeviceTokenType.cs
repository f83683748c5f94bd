/*
 * Device token kinds: Apple is 1, and the Android kinds GCM and FCM are 2 and 3.
 */
namespace Realize.Api.Models.Enums
{
    public enum DeviceTokenType 
    {
        None = 0,      // なし
        Apple     = 1,         // アップル
        AndroidGCM  = 2,       // アンドロイド
        AndroidFCM  = 3,       // アンドロイド
    }
}
