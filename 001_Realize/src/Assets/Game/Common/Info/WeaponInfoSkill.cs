/*
 * Fills one skill section for a weapon. Show first picks the skill group or the empty group. Only
 * when the weapon has the skill is the skill read from the active or passive master. A passive
 * description is generated at once, while an active one waits for the skill's battle data.
 */
using System.Collections;
using Assets.Game.Util;
using Realize.Net.Master;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.Game.Common.Info
{
    /// <summary>
    /// Skill section of WeaponInfo (active or passive): name, level, description; a weapon without the skill
    /// shows the empty group instead.
    /// </summary>
    public class WeaponInfoSkill : InfoBaseUtility
    {
        public class Data
        {
            public int? MWeaponId;
            public int? skillId;
            public int? skillLevel;
            public bool? isSkill;
        }

        [SerializeField] private GameObject skillGroup;
        [SerializeField] private GameObject emptyGroup;
        [SerializeField] private Image iconImage;
        [SerializeField] private Text nameText;
        [SerializeField] private Text levelText;
        [SerializeField] private Text descriptionText;

        public void UpdateWeaponActiveSkill(Data data)
        {
            // Show runs before the lookup, so the groups and the level are set even when the
            // master has no such skill.
            var skill = Show(data) ? MasterDataCache.Instance.Get<MWeaponActiveSkills>(data.skillId) : null;
            // An unknown skill id leaves the icon, name and description as they were.
            if (skill == null) return;
            UpdateIcon(iconImage, skill.IconName);
            UpdateText(nameText, skill.Name);
            // The description arrives later, and a null level counts as 0.
            StartCoroutine(UpdateActiveDescription(skill, data.skillLevel.GetValueOrDefault()));
        }

        /// <summary>As SkillDetailPopup: the description once the skill's battle data has loaded, its {keys} filled at the level.</summary>
        IEnumerator UpdateActiveDescription(MWeaponActiveSkills skill, int level)
        {
            var loader = skill.GetBattleDataLoader();
            yield return loader.Load();
            UpdateText(descriptionText, ActiveSkillCoroutine.Describe(loader.description, loader.Fields(1, level)));
        }

        public void UpdateWeaponPassiveSkill(Data data)
        {
            var skill = Show(data) ? MasterDataCache.Instance.Get<MPassiveSkills>(data.skillId) : null;
            if (skill == null) return;
            // Passive skills have no icon update here, so the icon image is left unchanged.
            UpdateText(nameText, skill.Name);
            UpdateText(descriptionText, skill.GenerateDescription(data.skillLevel.GetValueOrDefault()));
        }

        bool Show(Data data)
        {
            // A missing isSkill counts as false. For example, isSkill true with a null skillId
            // still shows the empty group.
            bool has = data.isSkill.GetValueOrDefault() && data.skillId.HasValue;
            if (skillGroup != null) skillGroup.SetActive(has);
            if (emptyGroup != null) emptyGroup.SetActive(!has);
            // A null level is shown as "0".
            if (has) UpdateText(levelText, data.skillLevel.GetValueOrDefault().ToString());
            return has;
        }
    }
}
