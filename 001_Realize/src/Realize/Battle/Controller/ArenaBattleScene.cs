namespace Realize.Battle.Controller {
    using UnityEngine;
    using System.Collections;
    using System.Collections.Generic;
    using Realize.Battle.Model;
    using Assets.UI.MoveScene;

    /// <summary>
    /// バトルシーン用コントローラの実装
    /// </summary>
    public class ArenaBattleScene : SceneControlerBase {
        public ArenaBattleScene() {
        }

        #region setupscene

        /// <summary>
        /// Checks once per frame and only finishes after the battle reports playing, so setup
        /// stalls if it never does.
        /// </summary>
        public override IEnumerator SetupSceneUnique() {
            var battle = SingletonMonoBehaviour<LocalBattle>.Instance;

            while (!battle.IsPlaying()) {
                yield return null;
            }
        }
        #endregion
    }
}
