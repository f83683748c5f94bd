/*
 * Shows the current step-up gacha: its button is set to step mode with the current and maximum
 * step, the hint text is cleared, and its banner loads with no completion handling. Like the box
 * view, it ignores the group argument and reads the gacha from GachaDatas.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Assets.UI.Button;
using Assets.UI.Gui.Dialog;
using Assets.UI.Icon;
using Realize.UI.Banner;

namespace Assets.Game.Gacha.Top {
    public class GachaInfoStepUp : MonoBehaviour {
        [SerializeField] GachaButton gachaBtn;
        [SerializeField] Text hintText;
        [SerializeField] BannerImage stepBanner;

        public Action onClickCallback { set { UIButtonController.Instance.SetupButton(gachaBtn.GetComponent<UIButton>(), value, eButtonType.Init); } }

        public void SetGachaGroup(Realize.Net.Master.MGachaGroups mGachaGroup) {
            var gachaData = GachaDatas.Instance;
            var mGacha = gachaData.NowStepupGacha();
            hintText.text = string.Empty;

            // Passing the gacha's Step and the maximum step puts the button in step-up mode,
            // unless either value is zero.
            gachaBtn.SetGachaData(mGacha, mGacha.Step, gachaData.NowStepupGachaMaxStep());
            SetActive(true);

            stepBanner.LoadWWWAsync(mGacha.StepUpBannerImagePath, null);
        }

        public void SetActive(bool active) {
            gameObject.SetActive(active);
        }
    }
}
