namespace Realize.Api.Models.Enums
{
    // 参加方法種類
    public enum AdmissionMethodType 
    {
        /// <summary>
        /// None is 0, so an unset field means no admission method.
        /// </summary>
        None = 0,      // なし
        RoomNumber     = 1,   // ルーム番号入力
        Random         = 2,   // ランダム
        RandomNewRoom  = 3,   // ランダム/新規
    }
}
