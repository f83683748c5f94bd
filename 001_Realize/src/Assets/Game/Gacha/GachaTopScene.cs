/*
 * Runs the gacha top scene's own setup and teardown: setup waits on the assigned gacha
 * controller's GachaInit coroutine, and ending the scene stops any playing voice before handing
 * off to the base routine.
 */
using Assets.UI.Ad;
using System.Collections;
using Opencoding.CommandHandlerSystem;
using Realize.Commands.API;
using Realize.Models;
using Realize.Sound;
using UnityEngine;

namespace Assets.Game.Gacha {
    public class GachaTopScene : SceneControlerBase {
        public GachaCtrl gachaCtrl;

        public override IEnumerator SetupSceneUnique() {
            // With no controller assigned, setup ends at once instead of throwing.
            if (gachaCtrl == null) {
                yield break;
            }
            yield return gachaCtrl.GachaInit();
        }

        public override IEnumerator EndSceneUnique() {
            SoundManager.StopVoice();
            return base.EndSceneUnique();
        }
    }
}
