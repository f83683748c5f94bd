/*
 * Fills an active skill's panel from its battle data: the two static entry points start the Load
 * coroutine on the name text, and Load waits for the loader, takes the field values of the slot
 * and level and writes name, description, MP cost, cool down and level. Hero skills take name,
 * icon and text from the master skill named by the "id" field; weapon skills take them from the
 * weapon skill row and the loader's description. Describe fills the {key} placeholders in both
 * cases.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Assets.UI.Icon;
using Realize.Net.Master;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.Game.Util
{
    /// <summary>
    /// Fills active skill panels (name, icon, MP cost, cool down, level, description) once the skill's battle data
    /// has loaded; the loading runs as a coroutine on the panel's own objects.
    /// </summary>
    public class ActiveSkillCoroutine : MonoBehaviour
    {
        [Serializable]
        public class ActiveSkillUIClass
        {
            public Text mp;
            public Text coolDown;
            public Text level;
            public Text mpTitle;
            public Text coolDownTitle;
            public Text levelTitle;
            public Text description;
            public Text name;
            public Image icon;
        }

        public static void LoadHeroActiveSkill(MHeroes hero, Text mp, Text coolDown, Text level, Text mpTitle, Text coolDownTitle,
            Text levelTitle, Text description, Text name, Image icon, int skillSlot, int skillLv, bool showLevel)
        {
            if (hero == null) return;
            // The coroutine belongs to the name Text, so it stops if that object is destroyed or
            // deactivated before loading ends.
            name.StartCoroutine(Load(hero.GetBattleDataLoader(), null, mp, coolDown, level, mpTitle, coolDownTitle, levelTitle,
                description, name, icon, skillSlot, skillLv, showLevel));
        }

        public static void LoadWeaponActiveSkill(MWeaponActiveSkills skill, Text mp, Text coolDown, Text level, Text mpTitle,
            Text coolDownTitle, Text levelTitle, Text description, Text name, Image icon, int skillLv)
        {
            if (skill == null) return;
            // Weapon skills always read slot 1 and always show the level.
            name.StartCoroutine(Load(skill.GetBattleDataLoader(), skill, mp, coolDown, level, mpTitle, coolDownTitle, levelTitle,
                description, name, icon, 1, skillLv, true));
        }

        static IEnumerator Load(SkillBattleDataLoader loader, MWeaponActiveSkills weaponSkill, Text mp, Text coolDown, Text level,
            Text mpTitle, Text coolDownTitle, Text levelTitle, Text description, Text name, Image icon, int slot, int lv, bool showLevel)
        {
            yield return loader.Load();
            var fields = loader.Fields(slot, lv);
            // Without values for this slot and level, nothing on the panel changes.
            if (fields == null) yield break;
            string skillName, iconName, text;
            if (weaponSkill != null)
            {
                skillName = weaponSkill.Name;
                iconName = weaponSkill.IconName;
                text = loader.description;
            }
            else
            {
                float id;
                // The "id" value is stored as a float and cast to int; a missing id or an unknown
                // skill leaves the panel unfilled.
                var skill = fields.TryGetValue("id", out id) ? MasterDataCache.Instance.Get<MHeroActiveSkills>((int)id) : null;
                if (skill == null) yield break;
                skillName = skill.Name;
                iconName = skill.IconName;
                text = skill.Description;
            }
            name.text = skillName;
            description.text = Describe(text, fields);
            mp.text = Value(fields, "cost");
            coolDown.text = Value(fields, "cooldown");
            level.text = lv.ToString();
            // The level and its title show only with showLevel, while the MP and cool down titles
            // are always shown.
            level.gameObject.SetActive(showLevel);
            levelTitle.gameObject.SetActive(showLevel);
            mpTitle.gameObject.SetActive(true);
            coolDownTitle.gameObject.SetActive(true);
            UIIconController.Instance.UpdateIcon(icon, iconName);
        }

        /// <summary>A hero skill's description at a level: each {key} replaced by that slot's value.</summary>
        public string ActiveskillDescription(string description, int skillLv, int skillSlot, SkillBattleDataLoader loader)
        {
            return Describe(description, loader.Fields(skillSlot, skillLv));
        }

        /// <summary>A weapon skill's description at a level.</summary>
        public string ActiveskillDescription(int skillLv, SkillBattleDataLoader loader)
        {
            return Describe(loader.description, loader.Fields(1, skillLv));
        }

        static string Value(Dictionary<string, float> fields, string key)
        {
            float v;
            // At most two decimals, with trailing zeros dropped: 12.5 gives "12.5", 3 gives "3",
            // 1.234 gives "1.23"; a missing key gives "-".
            return fields.TryGetValue(key, out v) ? v.ToString("0.##") : "-";
        }

        /// <summary>text with each {key} replaced by its value (text as it is without values).</summary>
        public static string Describe(string text, Dictionary<string, float> fields)
        {
            if (string.IsNullOrEmpty(text) || fields == null) return text;
            // Each field replaces every "{key}" with its value: "Deals {power} damage" with power
            // 150 gives "Deals 150 damage"; placeholders with no field stay as they are.
            foreach (var f in fields) text = text.Replace("{" + f.Key + "}", f.Value.ToString("0.##"));
            return text;
        }
    }
}
