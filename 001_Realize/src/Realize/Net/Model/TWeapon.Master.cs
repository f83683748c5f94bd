/*
 * Reads a weapon's display names and limits from its MWeapons master row, which is fetched once
 * and kept in mWeapons. Name and IconName pick the evolved or the normal variant, treating a null
 * IsEvolution as false.
 */
using System;
using Realize.Net.Master;
namespace Realize.Net.Model {
    /// <summary>What a weapon reads from its master row (the one given to the constructor, else MasterDataCache's).</summary>
    public partial class TWeapon {
        private MWeapons mWeapons;
        public TWeapon(MWeapons mwpn, int level, bool evolution) : this(mwpn.Id, level, evolution) {
            mWeapons = mwpn;
        }
        MWeapons Master {
            // The cached row is not looked up again if MWeaponId changes later.
            get { return mWeapons ?? (mWeapons = MasterDataCache.Instance.Get<MWeapons>(MWeaponId)); }
        }
        public string Name { get { return Master.GetName(IsEvolution.GetValueOrDefault()); } }
        public string IconName { get { return Master.GetIconName(IsEvolution.GetValueOrDefault()); } }
        public string ModelName { get { return Master.ModelName; } }
        public int? MRareId { get { return Master.MRareId; } }
        public int MaxLevel { get { return Master.MaxLevelLimit; } }
    }
}
