using System;
using Realize.Scenario;
using Realize.Scenario.Common;
using Realize.Scenario.Resource;
using UnityEngine;
using UnityEngine.UI;

namespace Realize.Start
{
    /// <summary>
    /// What the scenario scene's data places: the manager and its parts, the screen button that sends taps to the
    /// manager, the message resource (balloon prefab, balloon root, the choice window with its buttons), the effect
    /// resource (pool, fade image, root of the reward windows), the reward window and hero-get prefabs, the actors.
    /// </summary>
    public static class ScenarioScene
    {
        public const string Name = "ScenarioScene";
        /// <summary>The actors on stage, by the name effects follow (ScenarioChapterData's effectTarget).</summary>
        public static readonly string[] Actors = { "player", "guide" };
        public const int SelectorButtons = 3;

        public static void Build()
        {
            Scenes.Root<ScenarioSettings>();
            var manager = Scenes.Root<ScenarioManager>();
            Scenes.Root<ScenarioResourcesManager>();
            Scenes.Root<ScenarioMessage>();
            Scenes.Root<ScenarioEffect>();
            Scenes.Root<ScenarioJumpAndSelector>();
            Child<Button>(manager.transform, "Screen").onClick.AddListener(manager.OnClickScreen);
            var scroll = Scenes.Root<ScenarioMessageScroll>();
            scroll.GetComponentInChildren<ScrollRect>().onValueChanged.AddListener(scroll.ScrollOnValueChanged);

            var message = Scenes.Root<ScenarioResourceMessage>();
            Prefab(message.balloonPrefab);
            var window = message.selectorWindow;
            window.gameObject.SetActive(false);
            message.selectorButtonList = new ScenarioSelectorButton[SelectorButtons];
            for (int i = 0; i < SelectorButtons; i++)
            {
                var button = message.selectorButtonList[i] = Child<ScenarioSelectorButton>(window.transform, "Choice" + i);
                button.gameObject.AddComponent<Button>().onClick.AddListener(button.PushButton);
                button.gameObject.SetActive(false);
            }

            Scenes.Root<ScenarioResourceEffect>().fadeImage.color = Color.clear;
            var common = Scenes.Root<ScenarioResourceCommon>();
            Prefab(common.rewardItemWindow);
            Prefab(common.heroGetSpine);
            var cast = Scenes.Root<ScenarioResourceActor>();
            foreach (var name in Actors) Child<ScenarioActorParam>(cast.transform, name).actorName = name;
        }

        static T Child<T>(Transform parent, string name) where T : Component
        {
            var go = new GameObject(name);
            go.transform.SetParent(parent, false);
            return go.AddComponent<T>();
        }

        /// <summary>A placeholder made a prefab: a UI object (its code sets the RectTransform), outside the shown scene.</summary>
        static void Prefab(Component placeholder)
        {
            placeholder.gameObject.AddComponent<RectTransform>();
            placeholder.gameObject.SetActive(false);
        }
    }
}
