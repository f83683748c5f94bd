using UnityEngine;

namespace Assets.UI.Button
{
    /// <summary>
    /// A tab-like button whose image shows whether it is the selected one.
    /// </summary>
    public class UIButtonSwitch : UIButton
    {
        [SerializeField]
        private Sprite onSprite = null;
        [SerializeField]
        private Sprite offSprite = null;

        public void UpdateImg(bool isOn = true)
        {
            image.sprite = isOn ? onSprite : offSprite;
        }
    }
}
