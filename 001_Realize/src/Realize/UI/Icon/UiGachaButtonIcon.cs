using UnityEngine;
using UnityEngine.UI;

namespace Realize.UI.Icon
{
    /// <summary>
    /// Sprites of the draw buttons: the button and its "summon" label by draw count (single or multi) or by step,
    /// and the icons of the stack items a draw can cost.
    /// </summary>
    public class UiGachaButtonIcon : MonoBehaviour
    {
        [SerializeField] Sprite singleButton = null;
        [SerializeField] Sprite multiButton = null;
        [SerializeField] Sprite singleSummon = null;
        [SerializeField] Sprite multiSummon = null;
        /// <summary>Step-up buttons by step (entry 0 = step 1); the last one serves later steps.</summary>
        [SerializeField] Sprite[] stepButtons = null;
        /// <summary>Stack item icons, named "icon_item_{id}".</summary>
        [SerializeField] Sprite[] itemIcons = null;

        public void SetNormalButtonSprite(Image image, int drawCount)
        {
            image.sprite = drawCount > 1 ? multiButton : singleButton;
        }

        public void SetNormalSummonSprite(Image image, int drawCount)
        {
            image.sprite = drawCount > 1 ? multiSummon : singleSummon;
        }

        public void SetStepButtonSprite(Image image, int step, int maxStep)
        {
            if (stepButtons.Length == 0) return;
            image.sprite = stepButtons[Mathf.Clamp(Mathf.Min(step, maxStep) - 1, 0, stepButtons.Length - 1)];
        }

        public void SetStepSummonSprite(Image image, int step, int maxStep, int drawCount)
        {
            SetNormalSummonSprite(image, drawCount);
        }

        /// <summary>The stack item's icon when it is here, else null (the caller loads it).</summary>
        public Sprite GetItemIcon(int mStackItemId)
        {
            string name = "icon_item_" + mStackItemId;
            foreach (var icon in itemIcons)
            {
                if (icon != null && icon.name == name) return icon;
            }
            return null;
        }
    }
}
