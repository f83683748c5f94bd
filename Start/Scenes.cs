using System;
using System.Collections.Generic;
using Assets.Game.Common;
using UnityEngine;

namespace Realize.Start
{
    /// <summary>
    /// What each scene's data would place at its root, by the scene name the code loads. One line per scene:
    /// add yours here.
    /// </summary>
    public static class Scenes
    {
        public static readonly Dictionary<string, Action> Builders = new Dictionary<string, Action>
        {
            [ErrorSettings.GO_TO_TITLE_SCENE] = () => Root<TitleSceneControler>(),
            ["MyroomScene"] = () =>
            {
                Root<MyroomSceneControler>();
                Root<MyroomUIObject>();
                // The main menu's scenes by MyroomSceneControler.eBtnList id.
                Root<MainMenuControler>().sceneNames = new[] { null, null, null, null, "GachaTopScene", null, null, null };
            },
            ["TreasureHuntTop"] = () =>
            {
                Root<Assets.Game.TreasureHunt.Top.TreasureHuntTop>();
                Root<Assets.Game.TreasureHunt.Top.Area.TreasureHuntArea>();
                Root<Assets.Game.TreasureHunt.Top.Spot.TreasureHuntSpot>();
                Root<Assets.Game.TreasureHunt.Top.Party.TreasureHuntParty>();
                Root<Assets.Game.TreasureHunt.Common.Formation.TreasureHuntFormation>();
                Root<Assets.Game.TreasureHunt.Common.Helper.TreasureHuntHelper>();
            },
            ["GachaTopScene"] = GachaScene.Build,
            [ArenaScene.Name] = ArenaScene.Build,
            ["GuildScene"] = GuildScene.Build,
            ["LocalBattleScene"] = BattleScene.Build,
            [Bench.menuSceneName] = BenchScene.BuildMenu,
            ["_BenchTestScene"] = () => { },
            [ScenarioScene.Name] = ScenarioScene.Build,
            // Loaded by the code (TreasureHuntTop, ArenaController), but their controllers are not in the first commit: empty.
            ["TreasureHuntResult"] = () => { },
            ["TreasureHuntLog"] = () => { },
            ["BattleResult"] = () => { },
        };

        public static T Root<T>() where T : Component
        {
            return new GameObject(typeof(T).Name).AddComponent<T>();
        }

        public static void RegisterAll()
        {
            foreach (var scene in Builders) EngineHost.RegisterScene(scene.Key, scene.Value);
        }
    }
}
