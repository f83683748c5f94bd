using System.Collections;
using UnityEngine;

namespace Assets.Game.Common.Footer
{
    /// <summary>
    /// The footer menu bar, hidden while a full-screen window is up.
    /// </summary>
    public class FooterSceneController : SingletonMonoBehaviour<FooterSceneController>
    {
        [SerializeField]
        private GameObject root = null;

        public IEnumerator Open()
        {
            root.SetActive(true);
            yield return null;
        }

        public IEnumerator Close()
        {
            root.SetActive(false);
            yield return null;
        }
    }
}
