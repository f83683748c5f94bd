using UnityEngine;

namespace Assets.Game.TreasureHunt.Log.Base
{
    /// <summary>
    /// 冒険ログの状態
    /// </summary>
    public enum TreasureHuntLogBaseState
    {
        /// <summary>
        /// None is the default value 0 and stands for an undefined state.
        /// </summary>
        None, // 未定義
        Search, // 探索
        Result, // リザルト
    }
}
