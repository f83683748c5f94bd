using UnityEngine;
using Realize.Effect.Model;

namespace Realize.Effect
{
    /// <summary>
    /// Kept separate from IEffect, so a type may implement either one or both.
    /// </summary>
    public interface IBattleEffect
    {
        void Hit();
    }
        /// <summary>
        /// エフェクトのインターフェース.
        /// drive()で1frame効果を送れる。
        /// </summary>
        public interface IEffect
        {
            /// <summary>
            /// Both return bool, and Play after Stop resumes instead of restarting.
            /// </summary>
            bool Play(); // 途中で止まってたら再開
            bool Stop(); // 停止。停止中にplayされたら再開。
            /// <summary>
            /// Wait状態ならtrue
            /// </summary>
        bool IsWait(); // 停止中ならtrue e.g. 目標へ移動中... 
        }

}
