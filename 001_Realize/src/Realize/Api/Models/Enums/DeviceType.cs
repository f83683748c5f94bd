/*
 * Device platforms: None is 0, Apple is 1, Android is 2.
 */
namespace Realize.Api.Models.Enums
{
    public enum DeviceType 
    {
        None = 0,          // なし
        Apple = 1,         // アップル
        Android = 2,       // アンドロイド
    }
}
