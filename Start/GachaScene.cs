using System;
using System.Linq;
using System.Reflection;
using Assets.Game.Gacha;
using Assets.Game.Gacha.Top;
using Realize.Api.Models.Enums;
using UnityEngine;

namespace Realize.Start
{
    /// <summary>
    /// What the gacha scene's data places: the top (GachaTopScene with its controller, data, draw and screen objects,
    /// one pickup panel and button pair per emission type, the star rows) and the draw presentation (three cuts, ten slots).
    /// </summary>
    public static class GachaScene
    {
        static readonly GachaEmissionsItemType[] Types = { GachaEmissionsItemType.Hero, GachaEmissionsItemType.Weapon, GachaEmissionsItemType.Accessory };

        public static void Build()
        {
            var ctrl = Scenes.Root<GachaCtrl>();
            Set(ctrl, "paymentLessConfirmPopupPrefab", Prefab<PaymentLessConfirmPopup>());
            Scenes.Root<GachaTopScene>().gachaCtrl = ctrl;
            Scenes.Root<GachaDatas>();
            Scenes.Root<GachaGacha>();
            Scenes.Root<GachaSequencer>();

            var ui = Scenes.Root<GachaUI>();
            Set(ui, "infoViewPrefab", Prefab<Assets.Game.Common.WebViewPopup>());
            Set(ui, "gachaRewardInfoPopupPrefab", Prefab<GachaRewardInfoPopup>());
            Set(ui, "pickupInfos", Types.Select(t => Fill(new GachaUI.PickupItemInfo
            {
                emissionItemType = t,
                activeSkillUI = Enumerable.Range(1, 3).Select(s => Fill(new GachaUI.ActiveSkillUI { infoType = (GachaUI.ActiveSkillUI.ActiveSkillType)s }, ui.transform)).ToArray(),
            }, ui.transform)).ToArray());
            Set(ui, "nowGachaTypeses", Types.Select(t => Fill(new GachaUI.GachaTypes { emissionItemType = t }, ui.transform)).ToArray());
            Set(ui, "rareStars", Enumerable.Range(0, 2).Select(r => new GachaUI.Stars
            {
                stars = Enumerable.Range(1, 6).Select(s => Child(ui.transform, "Star" + r + s)).ToArray(),
            }).ToArray());

            var get = Scenes.Root<GachaGetSceneCtrl>();
            var capture = get.capture;
            capture.cutObjs = Enumerable.Range(0, 3).Select(i =>
            {
                var cut = Child(capture.transform, "Cut" + i);
                return new GachaCaptureController.CutObj { cutObj = cut, animator = cut.AddComponent<Animator>() };
            }).ToArray();
            capture.activeObjs = Enumerable.Range(0, 10).Select(i => Fill(new GachaCaptureController.ActiveObj(), capture.transform)).ToArray();
            capture.maxRareActive = Fill(new GachaCaptureController.ActiveObj(), capture.transform);
            // Draw buttons (deeper than the engine's placeholders reach) are pressed through their UIButton.
            foreach (var button in UnityEngine.Object.FindObjectsOfType<GachaButton>())
            {
                Fill(button, button.transform);
                button.gameObject.AddComponent<Assets.UI.Button.UIButton>();
            }
        }

        /// <summary>An object with the component, as a prefab to instantiate.</summary>
        static GameObject Prefab<T>() where T : Component
        {
            return Scenes.Root<T>().gameObject;
        }

        static GameObject Child(Transform parent, string name)
        {
            var go = new GameObject(name);
            go.transform.SetParent(parent, false);
            return go;
        }

        /// <summary>Null object fields get a child with that component; null arrays an empty one.</summary>
        static T Fill<T>(T o, Transform parent)
        {
            foreach (var f in typeof(T).GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
            {
                if (f.GetValue(o) != null || !(f.IsPublic || f.IsDefined(typeof(SerializeField)))) continue;
                var t = f.FieldType;
                if (t == typeof(GameObject)) f.SetValue(o, Child(parent, f.Name));
                else if (typeof(Component).IsAssignableFrom(t)) f.SetValue(o, Child(parent, f.Name).AddComponent(t));
                else if (t.IsArray) f.SetValue(o, Array.CreateInstance(t.GetElementType(), 0));
            }
            return o;
        }

        static void Set(object target, string field, object value)
        {
            target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).SetValue(target, value);
        }
    }
}
