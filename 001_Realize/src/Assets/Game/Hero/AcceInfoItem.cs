/*
 * Builds an accessory's entry by clearing both texts and letting AddSkill append one line per
 * passive skill slot, up to three. The descriptions start hidden and the skill button flips them;
 * the button starts disabled until SetButtonsActive(true) is called.
 */
using Assets.UI.Button;
using Realize.Net.Master;
using Realize.Net.Model;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.Game.Hero
{
    /// <summary>
    /// An accessory of the accessory tab of SkillInfoPopup: name and its passive skills ("name LV.n", one line
    /// each); the button shows or hides their descriptions.
    /// </summary>
    public class AcceInfoItem : MonoBehaviour
    {
        [SerializeField] private Text nameText;
        [SerializeField] private Text skillText;
        [SerializeField] private Text descriptionText;
        [SerializeField] private UIButton skillButton;

        public void Init(TAccessory tAccessory)
        {
            nameText.text = MasterDataCache.Instance.Get<MAccessories>(tAccessory.MAccessoryId).Name;
            skillText.text = descriptionText.text = string.Empty;
            AddSkill(tAccessory.MPassiveSkillId_1, tAccessory.MPassiveSkillLevel_1);
            AddSkill(tAccessory.MPassiveSkillId_2, tAccessory.MPassiveSkillLevel_2);
            AddSkill(tAccessory.MPassiveSkillId_3, tAccessory.MPassiveSkillLevel_3);
            descriptionText.gameObject.SetActive(false);
            SingletonMonoBehaviour<UIButtonController>.Instance.SetupButton(skillButton, () =>
                descriptionText.gameObject.SetActive(!descriptionText.gameObject.activeSelf));
            SetButtonsActive(false);
        }

        void AddSkill(int? id, int? level)
        {
            var skill = MasterDataCache.Instance.Get<MPassiveSkills>(id);
            // An empty slot, or an id missing from the master cache, adds no line to either text.
            if (skill == null) return;
            // A missing level counts as 1, so a skill named Guard with no level reads "Guard LV.1"
            // and its description is generated for level 1.
            int lv = level.GetValueOrDefault(1);
            skillText.text += skill.Name + " LV." + lv + "\n";
            descriptionText.text += skill.GenerateDescription(lv) + "\n";
        }

        public void SetButtonsActive(bool active)
        {
            skillButton.enabled = active;
        }
    }
}
