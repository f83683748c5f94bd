/*
 * Keeps the set of roles picked on the role buttons, which Accepts checks a hero's role against;
 * the decide button only forwards to OnClickDesideCallback, where the caller applies the filter.
 */
using System;
using System.Collections.Generic;
using Assets.UI.Button;
using UnityEngine;

namespace Assets.Game.Common.Sort
{
    /// <summary>
    /// Role filter (FilterHeroType.Role): button i toggles role i+1; decide applies. No role chosen lets all pass.
    /// </summary>
    public class FilterPopup : MonoBehaviour
    {
        [SerializeField] private UIButton[] roleButtons;
        [SerializeField] private UIButton decideButton;

        /// <summary>
        /// Picked role ids, each at most once: a tap removes its id if present and adds it
        /// otherwise, so a second tap undoes the first.
        /// </summary>
        readonly List<int> roles = new List<int>();

        public Action OnClickDesideCallback;

        public void Setup()
        {
            var ctrl = SingletonMonoBehaviour<UIButtonController>.Instance;
            for (int i = 0; i < roleButtons.Length; i++)
            {
                ctrl.SetupButton(roleButtons[i], i + 1, o => { if (!roles.Remove((int)o)) roles.Add((int)o); });
            }
            ctrl.SetupButton(decideButton, () => OnClickDesideCallback());
        }

        public bool Accepts(int mRoleId)
        {
            return roles.Count == 0 || roles.Contains(mRoleId);
        }
    }
}
