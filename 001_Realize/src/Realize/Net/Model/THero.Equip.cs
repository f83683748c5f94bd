using System.Linq;
using Realize.Net.Master;
namespace Realize.Net.Model {
    public partial class THero {
        /// <summary>Whether the hero wears all three of its motif accessories (set by UpdateBattleParameterResult).</summary>
        public bool isEquipAcceSetEffect;

        /// <summary>Brings the equipment-dependent parameters up to date with the equipment now worn.</summary>
        public void UpdateBattleParameterResult() {
            var master = MasterDataCache.Instance.Get<MHeroes>(MHeroId);
            var worn = (THeroEquipAccessorys ?? new System.Collections.Generic.List<THeroEquipAccessory>())
                .Where(a => a.TAccessory != null).Select(a => a.TAccessory.MAccessoryId).ToList();
            isEquipAcceSetEffect = master != null && master.MotifMAccessoryId_1 != 0
                && new[] { master.MotifMAccessoryId_1, master.MotifMAccessoryId_2, master.MotifMAccessoryId_3 }.All(id => worn.Contains(id));
        }
    }
}
