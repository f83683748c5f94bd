using Realize.Net.Master;
namespace Realize.Net.Model {
    public partial class TAccessory {
        /// <summary>The passive skill of the motif set this accessory belongs to (worn complete), or null.</summary>
        public MPassiveSkills GetSetEffectAllHitMPassiveSkills() {
            var hero = MasterDataCache.Instance.Get<MHeroes>().Find(h => h.IsMotif(MAccessoryId));
            return hero != null ? MasterDataCache.Instance.Get<MPassiveSkills>(hero.MotifAccessoryAllSetMPassiveSkillId) : null;
        }
    }
}
