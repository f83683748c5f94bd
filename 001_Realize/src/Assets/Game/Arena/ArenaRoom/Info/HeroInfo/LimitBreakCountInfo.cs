using UnityEngine;
using UnityEngine.UI;

namespace Assets.Game.Arena.ArenaRoom.Info.HeroInfo
{
    /// <summary>
    /// Limit-break count: the number, and one mark per break shown.
    /// </summary>
    public class LimitBreakCountInfo : MonoBehaviour
    {
        [SerializeField]
        private Text countText;
        [SerializeField]
        private GameObject[] marks;

        /// <summary>A missing count shows as 0.</summary>
        public void UpdateLimitBraekCount(int? count)
        {
            int n = count.GetValueOrDefault();
            countText.text = n.ToString();
            if (marks == null) return;
            for (int i = 0; i < marks.Length; i++)
            {
                marks[i].SetActive(i < n);
            }
        }
    }
}
