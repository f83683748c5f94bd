/*
 * Adds a CompSlider overload that takes a WeaponInfo and uses its experience slider.
 */
using Assets.API.User;
using Assets.Game.Arena.ArenaRoom.Info.HeroInfo;
using Assets.UI.Icon;
using Assets.UI.Icon.Rare;
using Realize;
using Realize.Calculators;
using Realize.Net.Master;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.Game.Common.Info
{
    public class WeaponInfoBase : InfoBaseUtility
    {
        /// <summary>
        /// Does nothing when no WeaponInfo is given. Otherwise it hands that panel's slider, which
        /// may be null, to the inherited method.
        /// </summary>
        protected void CompSlider( WeaponInfo weaponInfo, Image img, int next )
        {
            if( weaponInfo == null )
            {
                return;
            }

            base.CompSlider( weaponInfo.GetExpBar(), img, next );
        }
    }
}
