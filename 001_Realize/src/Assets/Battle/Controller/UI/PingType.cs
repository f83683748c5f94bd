using UnityEngine;

namespace Assets.Battle.Controller.UI
{
    /// <summary>
    /// ピングの種類
    /// </summary>
    public enum PingType
    {
        /// <summary>
        /// Reordering members changes their implicit values, 1 to 3 after BlinkSelf.
        /// </summary>
        BlinkSelf = 0,  // 自分自身を点滅してほしい
        Good,           // いい感じだからやめてもいいよ
        Charge,         // お願いだから突撃して
        Stop            // 疲れたから待機してよ
    }
}
