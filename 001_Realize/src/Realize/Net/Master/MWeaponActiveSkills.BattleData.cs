/*
 * Builds a SkillBattleDataLoader at BattleData/WeaponActiveSkill/ plus Id, e.g. Id 12 gives
 * BattleData/WeaponActiveSkill/12, passing Description along.
 */
using Assets.Game.Util;

namespace Realize.Net.Master {
    public partial class MWeaponActiveSkills {
        /// <summary>This skill's values, as slot 1.</summary>
        public SkillBattleDataLoader GetBattleDataLoader() {
            return new SkillBattleDataLoader("BattleData/WeaponActiveSkill/" + Id, Description);
        }
    }
}
