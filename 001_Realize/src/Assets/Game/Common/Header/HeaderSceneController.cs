/*
 * Fills the header's texts from the ApiUser singleton and shows or hides the bar's root. Open
 * refreshes the texts before it shows the bar, so values changed since the last call appear; Close
 * only hides it.
 */
using System.Collections;
using Assets.API.User;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.Game.Common.Header
{
    /// <summary>
    /// The header bar: the user's name, rank, jewels and money.
    /// </summary>
    public class HeaderSceneController : SingletonMonoBehaviour<HeaderSceneController>
    {
        [SerializeField]
        private GameObject root = null;
        [SerializeField]
        private Text nameText = null;
        [SerializeField]
        private Text rankText = null;
        [SerializeField]
        private Text jewelText = null;
        [SerializeField]
        private Text moneyText = null;

        public void UpdateInfo()
        {
            var user = SingletonMonoBehaviour<ApiUser>.Instance;
            nameText.text = user.GetName();
            // A rank or jewel count not yet set (null, as after ResetTUser) shows as "0" rather
            // than an empty text.
            rankText.text = user.GetRank().GetValueOrDefault().ToString();
            jewelText.text = user.GetManaJewel().GetValueOrDefault().ToString();
            moneyText.text = user.GetInGameMoney().ToString();
        }

        public IEnumerator Open()
        {
            UpdateInfo();
            root.SetActive(true);
            // Yielding once lets a caller's coroutine wait on Open and resume in the next frame.
            yield return null;
        }

        public IEnumerator Close()
        {
            root.SetActive(false);
            yield return null;
        }
    }
}
