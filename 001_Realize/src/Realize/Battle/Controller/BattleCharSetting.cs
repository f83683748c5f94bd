/*
 * ScriptableObject base for character setting assets, plus the hero-style variant that wraps
 * setting data.
 */
namespace Realize.Battle.Controller {
    public class BattleCharSettingBase : UnityEngine.ScriptableObject {
    }
    public class BattleCharSetting : BattleCharSettingBase {
        public BattleCharSettingData setting = new BattleCharSettingData();
    }
}
