using Assets.UI.Icon;
using Realize.Net.Master;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.Game.Common
{
    /// <summary>
    /// A player's icon: the face of the player's hero.
    /// </summary>
    public class PlayerIconParts : MonoBehaviour
    {
        [SerializeField] private Image iconImage = null;

        /// <summary>An unknown hero leaves the icon as it is.</summary>
        public void Init(int mHeroId)
        {
            var hero = SingletonMonoBehaviour<MasterDataCache>.Instance.Get<MHeroes>(mHeroId);
            if (hero != null) SingletonMonoBehaviour<UIIconController>.Instance.UpdateIcon(iconImage, hero.ModelName);
        }
    }
}
