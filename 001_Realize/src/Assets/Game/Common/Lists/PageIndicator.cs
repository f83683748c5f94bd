using UnityEngine;
using UnityEngine.UI;

namespace Assets.Game.Common.Lists
{
    /// <summary>
    /// Shows which page of how many is in view ("2/3").
    /// </summary>
    public class PageIndicator : MonoBehaviour
    {
        [SerializeField] private Text pageText;

        public void Initialize(int pageCount, int index)
        {
            pageText.text = (index + 1) + "/" + pageCount;
        }
    }
}
