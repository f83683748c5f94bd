/*
 * Prepares the local battle scene by waiting for the battle to initialise, then applying its
 * normal BGM.
 */
namespace Realize.Battle.Controller {
    using UnityEngine;
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using Realize.Battle.Model;
    using Assets.UI.MoveScene;

    /// <summary>
    /// バトルシーン用コントローラの実装
    /// </summary>
    public class LocalBattleScene : SceneControlerBase {
        public LocalBattleScene() {
        }

        #region setupscene

        public override IEnumerator SetupSceneUnique() {
            var battle = SingletonMonoBehaviour<LocalBattle>.Instance;

            // Polls once per frame, so setup never finishes if the battle never reports init.
            while (!battle.IsInit()) {
                yield return null;
            }

            // Null or empty names leave the current SceneBGM unchanged.
            if( BattleSetup.instance.normalBgm != null && !BattleSetup.instance.normalBgm.Equals(string.Empty) ) {
                SingletonMonoBehaviour<ChangeNextScene>.Instance.SceneBGM = BattleSetup.instance.normalBgm;
            }
        }
        #endregion
    }
}
