using System;
using System.Linq;
using System.Reflection;
using Assets.Game.Gacha;
using Assets.Game.Gacha.Top;
using Assets.UI.Button;
using JaltaVan;
using Realize.Api.Models.Enums;
using UnityEngine;

namespace Realize.Start
{
    /// <summary>
    /// What the gacha scene's data places: the top (GachaTopScene with its controller, data, draw and screen objects,
    /// one pickup panel and button pair per emission type, the star rows) and the draw presentation (three cuts, ten slots
    /// with their tier, NEW and name objects, the player's tap, the last cut's timeline with the gacha events).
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
            // One single-draw button serves the three tabs; each tab has its own ten-draw button.
            var single = Child(ui.transform, "normalGachaButton").AddComponent<GachaButton>();
            var types = Types.Select(t => Fill(new GachaUI.GachaTypes { emissionItemType = t, normalGachaButton = single }, ui.transform)).ToArray();
            Set(ui, "nowGachaTypeses", types);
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
            var slots = Enumerable.Range(0, 10).Select(i => Child(capture.transform, "Slot" + i).transform).ToArray();
            capture.activeObjs = slots.Select(slot => Slot(slot, capture)).ToArray();
            capture.maxRareActive = Slot(Child(capture.transform, "MaxRare").transform, null);
            get.getCutSceneHeroObject.model = Child(capture.cutObjs[2].cutObj.transform, "HeroModel");
            // Each name shows in three banks of ten; the icon sits on its slot's icon target.
            capture.titleMeshs = Enumerable.Range(0, 30).Select(i => Child(slots[i % 10], "Name" + i / 10).AddComponent<TextMesh>()).ToArray();
            capture.iconPosTargetObjs = slots.Select(slot => Child(slot, "IconTarget").transform).ToArray();
            capture.iconRenderers = capture.iconPosTargetObjs.Select(t => t.gameObject.AddComponent<SpriteRenderer>()).ToArray();
            // The player's tap anywhere on the presentation.
            Child(capture.transform, "Tap").AddComponent<UnityEngine.UI.Button>().onClick.AddListener(() => capture.skip = true);

            // The timeline the last cut plays: a star falls at each of its stops, then the observer's voice and the
            // drawn hero's win motion.
            var sequencer = Scenes.Root<GachaSequencer>().gameObject.AddComponent<USSequencer>();
            float end = capture.cut3SkipTime.Last();
            sequencer.Duration = end;
            Scenes.Root<uSequencerCtrl>().sequencer = sequencer;
            Event<USStarObserverAnim>(sequencer, 0).stateNum = 1;
            foreach (float stop in capture.cut3SkipTime.Take(slots.Length)) Event<USSEPlay>(sequencer, stop).type = USSEData.SEType.StarFall;
            Event<USVoicePlay>(sequencer, end).type = USSEData.SEType.ObserverPreyWin;
            Event<USStarObserverAnim>(sequencer, end).stateNum = 2;
            Event<USGachaGetMotionPlay>(sequencer, end);
            var seData = ScriptableObject.CreateInstance<USSEData>();
            seData.gachaSEs = ((USSEData.SEType[])Enum.GetValues(typeof(USSEData.SEType))).Select(t => new USSEData.USSE { type = t, gachaSEName = "se_gacha_" + t.ToString().ToLower() }).ToArray();
            Set(get, "seData", seData);

            // Draw buttons (deeper than the engine's placeholders reach) are pressed through their UIButton; GachaUI
            // wires the visible ones.
            foreach (var button in UnityEngine.Object.FindObjectsOfType<GachaButton>())
            {
                Fill(button, button.transform);
                button.gameObject.AddComponent<UIButton>();
            }
            Set(ui, "normalGachaButton", single.GetComponent<UIButton>());
            Set(ui, "tenHeroGachaButton", types[0].tenGachaButton.GetComponent<UIButton>());
            Set(ui, "tenWeaponGachaButton", types[1].tenGachaButton.GetComponent<UIButton>());
            Set(ui, "tenAcceGachaButton", types[2].tenGachaButton.GetComponent<UIButton>());
        }

        /// <summary>A slot's objects: its lottery object, one object per rarity tier (hidden until drawn) and, with the
        /// capture, its NEW object holding the get scene (hidden until a new item starts it).</summary>
        static GachaCaptureController.ActiveObj Slot(Transform slot, GachaCaptureController capture)
        {
            Func<string, GameObject[]> tier = name => { var go = Child(slot, name); go.SetActive(false); return new[] { go }; };
            var obj = new GachaCaptureController.ActiveObj
            {
                lotteryActiveObjects = new[] { Child(slot, "Lottery") },
                normalActiveObjects = tier("Normal"), silverActiveObjects = tier("Silver"), goldActiveObjects = tier("Gold"), platinumActiveObjects = tier("Platinum"),
                newItemActiveObjects = capture == null ? new GameObject[0] : tier("New"),
            };
            if (capture == null) return obj;
            var get = obj.newItemActiveObjects[0].AddComponent<GachaCaptureGetScene>();
            // The get scene reports to the capture, not to the engine's blank placeholder.
            UnityEngine.Object.DestroyImmediate(get.cont.gameObject);
            get.cont = capture;
            get.cutObj.SetActive(false);
            return obj;
        }

        static T Event<T>(USSequencer sequencer, float time) where T : USEventBase
        {
            var e = Child(sequencer.transform, typeof(T).Name).AddComponent<T>();
            e.FireTime = time;
            return e;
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
