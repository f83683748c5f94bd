using System.Reflection;
using Realize.Battle.Controller;
using UnityEngine;
using UnityEngine.UI;

namespace Realize.Start
{
    /// <summary>
    /// What the quest battle scene's data places: the battle, the quest, its setup and scene controller, the party and the
    /// kill-heal wired to them, the battle HUD with its pause button and the pause menu (retry, retire, option, close, the condition list the map may hide).
    /// QuestController.Setup(questId, party) names the quest before the change to this scene.
    /// </summary>
    public static class BattleScene
    {
        public static void Build()
        {
            var battle = Scenes.Root<LocalBattle>();
            Scenes.Root<QuestController>();
            var setup = Scenes.Root<BattleSetup>();
            Scenes.Root<LocalBattleScene>();
            var party = Scenes.Root<BattlePartyControl>();

            // QuestKillingHeal listens to its fields in OnEnable: they are set while its object is inactive.
            var healObject = new GameObject("QuestKillingHeal");
            healObject.SetActive(false);
            var heal = Wired<QuestKillingHeal>(healObject);
            Set(heal, "battle", battle);
            Set(heal, "battleSetup", setup);
            Set(heal, "partyControl", party);
            healObject.SetActive(true);

            var ui = Scenes.Root<BattleUI>();
            ui.pauseButton.AddComponent<Button>();

            var pause = Scenes.Root<QuestPauseControlHUD>();
            var option = new GameObject("OptionPopup");
            option.SetActive(false);
            option.AddComponent<Assets.Game.Common.Option.OptionPopup>();
            Set(pause, "optionMenuPrefab", option);
            Set(pause, "conditionUiObjects", new[] { pause.GetComponentInChildren<QuestConditionHUD>().gameObject });
            var close = new GameObject("ButtonClose").AddComponent<Button>();
            close.transform.SetParent(pause.transform, false);
            close.onClick.AddListener(pause.PauseClose);

            var pauseSetting = Wired<QuestPauseUiSetting>(new GameObject("QuestPauseUiSetting"));
            pauseSetting.pauseControlHud = pause;
            pauseSetting.battleUI = ui;
        }

        /// <summary>A component whose object fields the builder sets itself (no blank placeholders of their own).</summary>
        static T Wired<T>(GameObject go) where T : Component
        {
            int depth = EngineHost.PlaceholderDepth;
            EngineHost.PlaceholderDepth = 0;
            var c = go.AddComponent<T>();
            EngineHost.PlaceholderDepth = depth;
            return c;
        }

        static void Set(object target, string field, object value)
        {
            target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).SetValue(target, value);
        }
    }
}
