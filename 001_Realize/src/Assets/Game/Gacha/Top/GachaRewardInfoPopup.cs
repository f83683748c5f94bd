/*
 * Fills name, rarity and description from either a hero or a weapon through the shared Show, which
 * also wires the close button; Close calls OnCloseEvent, if one is set, and then destroys the
 * popup.
 */
using System;
using Assets.UI.Button;
using Realize.Net.Master;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.Game.Gacha.Top {
    /// <summary>
    /// Details of a pickup hero or weapon; closing reports OnCloseEvent and destroys the popup.
    /// </summary>
    public class GachaRewardInfoPopup : MonoBehaviour {
        [SerializeField] Text nameText = null;
        [SerializeField] Text rareText = null;
        [SerializeField] Text descriptionText = null;
        [SerializeField] UIButton closeButton = null;

        public Action OnCloseEvent;

        public void Init(MHeroes hero) {
            Show(hero.Name, hero.MRareId, hero.HeroSkillName + "\n" + hero.HeroSkillDescription);
        }

        public void Init(MWeapons weapon) {
            // A weapon whose first active skill is not in the master cache gets an empty
            // description.
            var skill = MasterDataCache.Instance.Get<MWeaponActiveSkills>(weapon.MWeaponActiveSkillId_1);
            Show(weapon.GetName(), weapon.MRareId, skill != null ? skill.Name + "\n" + skill.Description : string.Empty);
        }

        void Show(string name, int rare, string description) {
            nameText.text = name;
            // Rarity is shown as a star followed by the rarity id, so MRareId 4 gives ★4.
            rareText.text = "★" + rare;
            descriptionText.text = description;
            UIButtonController.Instance.SetupButton(closeButton, Close, eButtonType.Init);
        }

        void Close() {
            if (OnCloseEvent != null) OnCloseEvent();
            Destroy(gameObject);
        }
    }
}
