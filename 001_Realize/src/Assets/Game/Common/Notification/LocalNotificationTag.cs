using UnityEngine;

namespace Assets.Game.Common.Notification
{
    /// <summary>
    /// ローカル通知用タグ
    /// </summary>
    public enum LocalNotificationTag
    {
        /// <summary>
        /// This is the only member, so it takes the default value 0.
        /// </summary>
        FullAP, // APが溜まっているお知らせ
    }
}
