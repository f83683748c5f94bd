using Assets.Game.Common.Info;
using Assets.UI.Button;
using Realize.Net.Model;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.Game.Hero
{
    /// <summary>
    /// A weapon of the weapon tab of SkillInfoPopup: name, level, whether it is the main weapon; the button
    /// opens its info popup.
    /// </summary>
    public class WeaponInfoItem : MonoBehaviour
    {
        [SerializeField] private Text nameText;
        [SerializeField] private Text levelText;
        [SerializeField] private GameObject mainMark;
        [SerializeField] private UIButton infoButton;
        [SerializeField] private GameObject weaponInfoPopupPrefab;

        public void Init(TWeapon tWeapon, bool isMain)
        {
            nameText.text = tWeapon.Name;
            levelText.text = tWeapon.Level.GetValueOrDefault().ToString();
            mainMark.SetActive(isMain);
            SingletonMonoBehaviour<UIButtonController>.Instance.SetupButton(infoButton, () =>
                Instantiate(weaponInfoPopupPrefab).GetComponent<WeaponInfoPopup>().Setup(tWeapon));
            SetButtonsActive(false);
        }

        public void SetButtonsActive(bool active)
        {
            infoButton.enabled = active;
        }
    }
}
