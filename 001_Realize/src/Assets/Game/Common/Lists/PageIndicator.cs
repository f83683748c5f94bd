using UnityEngine;
using UnityEngine.UI;

namespace Assets.Game.Common.Lists
{
    /// <summary>
    /// Shows which page of how many is in view ("2/3"): like ScrollSnap, it keeps the index within the pages.
    /// </summary>
    public class PageIndicator : MonoBehaviour
    {
        [SerializeField] private Text pageText;

        public void Initialize(int pageCount, int index)
        {
            pageText.text = (Mathf.Clamp(index, 0, pageCount - 1) + 1) + "/" + pageCount;
        }
    }
}
