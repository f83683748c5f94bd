using Assets.UI.Button;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.Game.TreasureHunt.Common
{
    /// <summary>
    /// One tappable panel of the treasure hunt lists (area, spot, helper): a label and its button.
    /// </summary>
    public class TreasureHuntPanel : MonoBehaviour
    {
        public Text label;
        public UIButton button;

        /// <summary>A copy of prefab under root (the prefab itself stays hidden).</summary>
        public static TreasureHuntPanel Create(TreasureHuntPanel prefab, Transform root, string text, object arg, System.Action<object> onClick)
        {
            prefab.gameObject.SetActive(false);
            var panel = Instantiate(prefab, root);
            panel.gameObject.SetActive(true);
            panel.label.text = text;
            SingletonMonoBehaviour<UIButtonController>.Instance.SetupButton(panel.button, arg, onClick);
            return panel;
        }

        public static void Clear(Transform root)
        {
            foreach (Transform t in root)
            {
                Destroy(t.gameObject);
            }
        }
    }
}
