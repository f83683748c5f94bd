using System;
using System.Collections;
using Realize.Net.Master;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.UI.Icon
{
    /// <summary>
    /// Loads icon sprites (Resources/Icon/&lt;name&gt;) into images, a frame later, then calls back.
    /// </summary>
    public class UIIconController : SingletonMonoBehaviour<UIIconController>
    {
        const string IconPath = "Icon/";

        /// <summary>The icon of the item master row mItemId; an unknown id leaves the image as it is.</summary>
        public void UpdateIcon(Image image, int? mItemId, Action onLoaded = null)
        {
            var item = SingletonMonoBehaviour<MasterDataCache>.Instance.Get<MItems>(mItemId);
            if (item == null)
            {
                Debug.LogWarning("UIIconController: no item " + mItemId);
                return;
            }
            UpdateIcon(image, item.IconName, 0, onLoaded);
        }

        /// <summary>The icon sprite of the item master row mItemId; null for an unknown id.</summary>
        public Sprite GetIcon(int? mItemId)
        {
            var item = SingletonMonoBehaviour<MasterDataCache>.Instance.Get<MItems>(mItemId);
            return item == null ? null : Resources.Load<Sprite>(IconPath + item.IconName);
        }

        /// <summary>Loads the icon after waitFrames more frames.</summary>
        public void UpdateIcon(Image image, string iconName, int waitFrames = 0, Action onLoaded = null)
        {
            StartCoroutine(Load(image, iconName, waitFrames, onLoaded));
        }

        IEnumerator Load(Image image, string iconName, int waitFrames, Action onLoaded)
        {
            for (int i = 0; i <= waitFrames; i++) yield return null;
            // The image may have been destroyed while waiting.
            if (image == null) yield break;
            image.sprite = Resources.Load<Sprite>(IconPath + iconName);
            if (onLoaded != null) onLoaded();
        }
    }
}
