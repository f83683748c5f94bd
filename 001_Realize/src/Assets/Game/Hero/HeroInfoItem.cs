/*
 * Shows a hero's name and hero skill, read from the master cache by the owned hero's master id;
 * the skill button toggles the description.
 */
using Assets.UI.Button;
using Realize.Net.Master;
using Realize.Net.Model;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.Game.Hero
{
    /// <summary>
    /// The hero tab of SkillInfoPopup: name and hero skill; the skill button shows or hides its description.
    /// </summary>
    public class HeroInfoItem : MonoBehaviour
    {
        [SerializeField] private Text nameText;
        [SerializeField] private Text skillNameText;
        [SerializeField] private Text skillDescriptionText;
        [SerializeField] private UIButton skillButton;

        public void Init(THero tHero)
        {
            var hero = MasterDataCache.Instance.Get<MHeroes>(tHero.MHeroId);
            nameText.text = hero.Name;
            skillNameText.text = hero.HeroSkillName;
            skillDescriptionText.text = hero.HeroSkillDescription;
            // Hidden after filling, so each Init begins with the description closed.
            skillDescriptionText.gameObject.SetActive(false);
            SingletonMonoBehaviour<UIButtonController>.Instance.SetupButton(skillButton, () =>
                skillDescriptionText.gameObject.SetActive(!skillDescriptionText.gameObject.activeSelf));
            // The UIButton component starts disabled; a caller passes true to SetButtonsActive to
            // enable it again.
            SetButtonsActive(false);
        }

        public void SetButtonsActive(bool active)
        {
            skillButton.enabled = active;
        }
    }
}
