/*
 * Shows a weapon's details by its id and opens the window. The close button first registers
 * destruction as the window's close callback and then starts closing, so the object goes only
 * after the close has run.
 */
using Assets.UI.Button;
using Realize.Net.Model;
using UnityEngine;

namespace Assets.Game.Common.Info
{
    /// <summary>
    /// A weapon's info in a window; closing destroys it.
    /// </summary>
    public class WeaponInfoPopup : MonoBehaviour
    {
        [SerializeField] private WindowController windowCtrl;
        [SerializeField] private WeaponInfo weaponInfo;
        [SerializeField] private UIButton closeButton;

        public void Setup(TWeapon tWeapon)
        {
            weaponInfo.UpdateParameter(tWeapon.Id);
            SingletonMonoBehaviour<UIButtonController>.Instance.SetupButton(closeButton, () =>
            {
                windowCtrl.SetCloseWindowCallBack(() => Destroy(gameObject), true);
                windowCtrl.StartCloseWindow();
            });
            windowCtrl.StartOpenWindow();
        }
    }
}
