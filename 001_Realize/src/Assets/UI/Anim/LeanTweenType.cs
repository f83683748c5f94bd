using UnityEngine;

namespace Assets.UI.Anim
{
    /// <summary>
    /// Tween
    /// </summary>
    public enum LeanTweenType
    {
        /// <summary>
        /// None is 0, so an unset field reads as None.
        /// </summary>
        None = 0,
        OpenScene,      // 指定したシーン画面全体をオープン状態にする
    }
}
