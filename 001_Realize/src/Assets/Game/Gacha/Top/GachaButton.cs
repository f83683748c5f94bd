/*
 * Fills one gacha draw button from a gacha master record. It works in one of two modes: step-up
 * shows step sprites and a "STEP n/m" label, and normal shows draw-count sprites and the gacha's
 * hint text. In both modes it switches the cost display between a stack-item icon and a jewel icon
 * and writes the matching amount. Sprite choice is delegated to UiGachaButtonIcon, keyed by a
 * derived draw count.
 */
using Realize.Api.Models.Enums;
using Realize.Models;
using Realize.Net.Master;
using UnityEngine;
using UnityEngine.UI;
using Realize.UI.Icon;
using Assets.UI.Icon;

namespace Assets.Game.Gacha.Top {
    public class GachaButton : MonoBehaviour {
        [SerializeField] Image btnImg;
        [SerializeField] Image summonImg;


        [SerializeField] Text stepText;
        [SerializeField] Text hintText;

        [SerializeField] Image stackItemIcon;
        [SerializeField] Image jewelIcon;
        [SerializeField] Text useNumText;
        [SerializeField] UiGachaButtonIcon uiGachaButtonIcon;

        public void SetGachaData(MGachas mGacha, int nowStep = 0, int maxStep = 0) {
            // Draw count is FixedTurn plus FixedBorderCount, floored at 1: 9 + 1 gives 10, and 0 +
            // 0 gives 1. It is only used to pick sprites.
            int drawCount = mGacha.FixedTurn + mGacha.FixedBorderCount;
            if(drawCount <= 0) drawCount = 1;

            //StepUp
            if(nowStep != 0 && maxStep != 0) {
                // Step-up mode needs both steps non-zero, so callers that rely on the default zero
                // arguments always get normal mode; SetGachaData(g, 2, 3) shows "STEP 2/3".
                uiGachaButtonIcon.SetStepButtonSprite(btnImg, nowStep, maxStep);
                uiGachaButtonIcon.SetStepSummonSprite(summonImg, nowStep, maxStep, drawCount);
                if (hintText != null) hintText.gameObject.SetActive(false);
                if(stepText != null) {
                    stepText.gameObject.SetActive(true);
                    stepText.text = "STEP " + nowStep + "/" + maxStep;
                }
            }
            //Normal
            else {
                uiGachaButtonIcon.SetNormalButtonSprite(btnImg, drawCount);
                uiGachaButtonIcon.SetNormalSummonSprite(summonImg, drawCount);

                if (stepText != null) stepText.gameObject.SetActive(false);
                if (hintText != null) {
                    hintText.gameObject.SetActive(true);
                    hintText.text = mGacha.HintText;
                }
            }
            // StackItem pays with a stack item; every other type shows the jewel icon.
            bool isStackItem = (mGacha.GachaUsedItemType == (int)GachaUsedItemType.StackItem);
            stackItemIcon.gameObject.SetActive(isStackItem);

            jewelIcon.gameObject.SetActive(!isStackItem);

            if (isStackItem) {
                // The icon stays hidden until a sprite is assigned, so the previous gacha's sprite
                // is not shown meanwhile.
                stackItemIcon.enabled = false;
                Sprite sprite = uiGachaButtonIcon.GetItemIcon(mGacha.UseMStackItemId);
                if (sprite != null) {
                    stackItemIcon.sprite = sprite;
                    stackItemIcon.enabled = true;
                }
                else
                {
                    // There is no sprite to hand yet, so UpdateIcon supplies it and the callback
                    // re-enables the image; the null check covers the image being destroyed before
                    // the callback fires.
                    UIIconController.Instance.UpdateIcon(stackItemIcon, mGacha.UseMStackItemId, delegate {
                        if (stackItemIcon != null) stackItemIcon.enabled = true;
                    });
                }
            }

            // The displayed amount follows the currency: item quantity for stack-item gachas and
            // Price for the rest.
            int useNum = isStackItem ? mGacha.UseStackItemQuantity : mGacha.Price;

            useNumText.text = useNum.ToString();
        }
        public void SetActive(bool active) {
            gameObject.SetActive(active);
        }
    }
}
