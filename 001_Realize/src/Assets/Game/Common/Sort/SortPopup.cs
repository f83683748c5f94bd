using System;
using Assets.UI.Button;
using UnityEngine;

namespace Assets.Game.Common.Sort
{
    /// <summary>
    /// Sort keys to choose from: button i picks SortHeroType i.
    /// </summary>
    public class SortPopup : MonoBehaviour
    {
        [SerializeField] private UIButton[] keyButtons;

        public Action<object> OnClickCallback;

        public void Setup()
        {
            for (int i = 0; i < keyButtons.Length; i++)
            {
                SingletonMonoBehaviour<UIButtonController>.Instance.SetupButton(keyButtons[i], (SortHeroType)i, o => OnClickCallback(o));
            }
        }
    }
}
