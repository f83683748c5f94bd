using System;
using Assets.UI.Button;
using UnityEngine;

namespace Assets.Game.Common.Info
{
    /// <summary>
    /// Favourite mark with its button; a push asks for the other state through the callback.
    /// </summary>
    public class ItemInfoFavorite : MonoBehaviour
    {
        [SerializeField] private UIButton favoriteButton;
        [SerializeField] private GameObject onMark;
        [SerializeField] private GameObject offMark;

        bool isFavorite;

        public void SetPushFavo(Action<object> callback)
        {
            SingletonMonoBehaviour<UIButtonController>.Instance.SetupButton(favoriteButton, null, o => callback(!isFavorite));
        }

        public void UpdateFavorite(bool favorite)
        {
            isFavorite = favorite;
            onMark.SetActive(favorite);
            offMark.SetActive(!favorite);
        }
    }
}
