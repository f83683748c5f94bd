using Assets.UI.Button;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.Game.Common
{
    /// <summary>
    /// A window over a web page: its title, the page's address, and a close button that destroys it.
    /// </summary>
    public class WebViewPopup : MonoBehaviour
    {
        [SerializeField] Text titleText = null;
        [SerializeField] UIButton closeButton = null;

        public string url { get; private set; }

        public void Setup(string url, string title, bool closable)
        {
            this.url = url;
            titleText.text = title;
            closeButton.gameObject.SetActive(closable);
            UIButtonController.Instance.SetupButton(closeButton, () => Destroy(gameObject), eButtonType.Init);
            Debug.Log("WebView " + url);
        }
    }
}
