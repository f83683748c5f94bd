using System.Linq;
using Realize.Net.Master;

namespace Assets.UI.LoadAsset
{
    public partial class LoadSceneAsset
    {
        /// <summary>
        /// The weapon a hero holds when it has none: the lowest-rarity weapon (then lowest id) of the hero's
        /// style; 0 when the hero or such a weapon is not in the master data.
        /// </summary>
        public static int GetBaseMasterWeaponId(int mHeroId)
        {
            var hero = MasterDataCache.Instance.Get<MHeroes>(mHeroId);
            if (hero == null) return 0;
            var weapon = MasterDataCache.Instance.Get<MWeapons>().Where(w => w.MStyleId == hero.MStyleId)
                .OrderBy(w => w.MRareId).ThenBy(w => w.Id).FirstOrDefault();
            return weapon != null ? weapon.Id : 0;
        }
    }
}
