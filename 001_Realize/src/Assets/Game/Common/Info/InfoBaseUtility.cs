using Assets.UI.Icon;
using Assets.UI.Icon.Rare;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.Game.Common.Info
{
    /// <summary>
    /// Helpers of the info sections; each leaves a part the section does not have (null) alone.
    /// </summary>
    public class InfoBaseUtility : MonoBehaviour
    {
        protected void UpdateText(Text text, string value)
        {
            if (text != null) text.text = value;
        }

        protected void UpdateIcon(Image image, string iconName)
        {
            if (image != null) SingletonMonoBehaviour<UIIconController>.Instance.UpdateIcon(image, iconName);
        }

        protected void UpdateUINumber(UINumber number, int? value)
        {
            if (number != null && value.HasValue) number.SetNumber(value.Value);
        }

        protected void UpdateUIRare(UIRareStar rare, int? mRareId)
        {
            if (rare != null && mRareId.HasValue) rare.SetRare(mRareId.Value);
        }

        /// <summary>value of max (a max of 0 gives an empty bar).</summary>
        protected void UpdateSlider(Slider slider, float value, float max)
        {
            if (slider == null) return;
            slider.minValue = 0f;
            slider.maxValue = max;
            slider.value = max > 0f ? value : 0f;
        }

        /// <summary>The preview fill over the bar: where it would stand with next more.</summary>
        protected void CompSlider(Slider slider, Image img, int next)
        {
            if (slider == null || img == null) return;
            img.fillAmount = slider.maxValue > 0f ? (slider.value + next) / slider.maxValue : 0f;
        }
    }
}
