using UnityEngine;

namespace Assets.UI.Icon.Rare
{
    /// <summary>
    /// Rarity as stars: the first rare stars are shown, the rest hidden.
    /// </summary>
    public class UIRareStar : MonoBehaviour
    {
        [SerializeField]
        private GameObject[] stars;

        public void SetRare(int rare)
        {
            if (stars == null) return;
            for (int i = 0; i < stars.Length; i++)
            {
                stars[i].SetActive(i < rare);
            }
        }
    }
}
