/*
 * A scene controller for the battle category that builds the next scene by id.
 */
namespace Realize.Battle.Controller
{
    using UnityEngine;

    /// <summary>
    /// バトルシーン用シーンコントローラの実装
    /// </summary>
    public class BattleSceneController : CategorySceneConntrollerBace {
        private readonly string[] _needSceneName = new string[] { };

        public BattleSceneController() {
        }

        #region ChangeNextScene

        public override void ChangeNextScene(int id) {
            // The empty array means no extra scene names are passed along with id.
            ExcuteCreateScene(id, _needSceneName);
        }

        #endregion
    }
}
