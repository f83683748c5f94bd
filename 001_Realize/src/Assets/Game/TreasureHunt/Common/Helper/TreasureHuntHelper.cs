/*
 * Lists the players who can join as helper, one panel each, and passes taps to the caller's
 * callbacks; Close sets IsCloseWindow until the window controller's close callback clears it, so a
 * caller can wait on it.
 */
using System;
using System.Collections.Generic;
using Assets.UI.Button;
using Realize.Net.Model;
using UnityEngine;

namespace Assets.Game.TreasureHunt.Common.Helper
{
    /// <summary>
    /// The helper window: one panel per player who can join (tap: its index), and close.
    /// </summary>
    public class TreasureHuntHelper : SingletonMonoBehaviour<TreasureHuntHelper>
    {
        [SerializeField] private WindowController windowCtrl;
        [SerializeField] private Transform panelRoot;
        [SerializeField] private TreasureHuntPanel panelPrefab;
        [SerializeField] private UIButton closeButton;

        public Action<object> OnClickPanelCallback;
        public Action OnClickCloseCallback;

        /// <summary>True while the window is closing.</summary>
        public bool IsCloseWindow { get; private set; }

        public void CreatePanel(List<TPublicInfo> tPublicInfos)
        {
            // Old panels are destroyed before the list is rebuilt, so calling it again does not
            // duplicate them.
            TreasureHuntPanel.Clear(panelRoot);
            for (int i = 0; i < tPublicInfos.Count; i++)
            {
                // The panel passes its index into tPublicInfos, not the player, so the caller must
                // look it up in the same list; the lambda reads the callback at tap time, so it
                // may be set after the panels exist.
                TreasureHuntPanel.Create(panelPrefab, panelRoot, tPublicInfos[i].Name, i, o => OnClickPanelCallback(o));
            }
            SingletonMonoBehaviour<UIButtonController>.Instance.SetupButton(closeButton, () => OnClickCloseCallback());
        }

        public void Open()
        {
            windowCtrl.StartOpenWindow();
        }

        public void Close()
        {
            IsCloseWindow = true;
            windowCtrl.SetCloseWindowCallBack(() => IsCloseWindow = false, true);
            windowCtrl.StartCloseWindow();
        }
    }
}
