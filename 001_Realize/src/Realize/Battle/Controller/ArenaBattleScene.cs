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

        /// <summary>The countdown in the spawn cages, in seconds of battle time.</summary>
        public int countDownTime = 3;

        /// <summary>
        /// Checks once per frame and only finishes after the battle reports playing, so setup
        /// stalls if it never does. Then the opening and the countdown in the cages run.
        /// </summary>
        public override IEnumerator SetupSceneUnique() {
            var battle = SingletonMonoBehaviour<LocalBattle>.Instance;

            while (!battle.IsPlaying()) {
                yield return null;
            }
            StartCoroutine(PlayOpening());
        }

        IEnumerator PlayOpening() {
            var arena = SingletonMonoBehaviour<ArenaController>.Instance;
            yield return arena.OpeningSequence();
            yield return arena.PlayInCage(BattleSetup.instance.currMap, countDownTime);
        }
        #endregion
    }
}
