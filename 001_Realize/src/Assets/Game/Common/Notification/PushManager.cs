using UnityEngine;

namespace Assets.Game.Common.Notification
{
    /// <summary>
    /// Local notifications scheduled on this device, and the device's push token.
    /// </summary>
    public class PushManager : SingletonMonoBehaviour<PushManager>
    {
        /// <summary>Token of the remote push service; this platform has none, so it stays empty.</summary>
        string pushToken = string.Empty;

        public string GetPushToken()
        {
            return pushToken;
        }

        public void DeleteAllLocalPush()
        {
            Debug.Log("PushManager: local pushes deleted");
        }
    }
}
