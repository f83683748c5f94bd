using UnityEngine;

namespace Assets.Game.Common.Lists
{
    /// <summary>
    /// A scroll view that snaps to whole pages: the index is kept within the pages and moves the content.
    /// </summary>
    public class ScrollSnap : MonoBehaviour
    {
        public bool horizontal = true;
        public bool vertical;
        [SerializeField] private RectTransform content;
        [SerializeField] private float pageWidth = 600f;

        int pages = 1;

        public int hIndex { get; private set; }
        public int vIndex { get; private set; }
        public float PageWidth { get { return pageWidth; } }

        public int SetHorizontalPage { set { pages = Mathf.Max(1, value); SetHorizontalIndex = hIndex; } }

        public int SetHorizontalIndex
        {
            set
            {
                hIndex = Mathf.Clamp(value, 0, pages - 1);
                content.anchoredPosition = new Vector2(-hIndex * pageWidth, 0f);
            }
        }
    }
}
