using Assets.Game.Util;

namespace Realize.Net.Master {
    public partial class MHeroes {
        /// <summary>The hero's active skills by slot.</summary>
        public SkillBattleDataLoader GetBattleDataLoader() {
            return new SkillBattleDataLoader("BattleData/Hero/" + Id, null);
        }
    }
}
