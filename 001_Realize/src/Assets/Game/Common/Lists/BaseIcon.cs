/*
 * Holds a list icon's serialized parts, hands image changes to the UIIconController singleton and
 * switches the icon between a live and a greyed state. Disable saves the button's callback list
 * and argument into this object, then detaches them through UIButtonController. Enable later
 * reinstalls that saved set, so Enable restores callbacks only after a Disable has run. While
 * forceEnabledLongTap is set, the long-push slot is re-bound with its saved callback whether the
 * icon is being enabled or disabled.
 */
using System;
using System.Collections.Generic;
using Assets.UI.Button;
using Assets.UI.Icon;
using UnityEngine.UI;
using UnityEngine;

namespace Assets.Game.Common.Lists
{
    public class BaseIcon : MonoBehaviour
	{
        [SerializeField] Image img;
		[SerializeField] GameObject loadingObj;
        [SerializeField] Transform iconRoot;
        [SerializeField] UIButton btn;
        [SerializeField] Transform selectorRoot;
        [SerializeField] Transform badgeRoot;
        [SerializeField] Transform extensionRoot;
        [SerializeField] Transform backgroundRoot;
        [SerializeField] Transform quantityRoot;
        [SerializeField] Transform parameterRoot;
        /// <summary>
        /// Argument and per-type callbacks captured from the button by Disable; both stay null
        /// until Disable first runs.
        /// </summary>
        object arg;
        List<Action<object>> callback;
        /// <summary>
        /// Starts true, so by default a disabled icon still answers long presses;
        /// SetForceEnabledLongTap(false) makes Disable clear that slot too.
        /// </summary>
        bool forceEnabledLongTap = true;

        public int Index { get; set;  }

        public Image IconImage { get { return this.img; } }
        public GameObject LoadingObj { get { return this.loadingObj; } }
        public Transform IconRoot { get { return this.iconRoot; } }
        public Transform SelectRoot { get { return this.selectorRoot; } }
        public Transform BadgeRoot { get { return this.badgeRoot; } }
        public UIButton Button { get { return this.btn; } }
        public Transform ExtensionRoot { get { return this.extensionRoot; } }
        public Transform BackgroundRoot { get { return this.backgroundRoot; } }
        public Transform QuantityRoot { get { return this.quantityRoot; } }
        public Transform ParameterRoot { get { return this.parameterRoot; } }

        public void UpdateIcon(int? mItemId)
        {
            SingletonMonoBehaviour<UIIconController>.Instance.UpdateIcon(this.IconImage, mItemId);
        }

        public void UpdateIcon( string iconName )
        {
            SingletonMonoBehaviour<UIIconController>.Instance.UpdateIcon(this.IconImage, iconName);
        }

        public void Enable()
        {
            this.IconImage.color = Color.white;
            SetButtonCallback( true );
        }

        public void Disable()
        {
            this.IconImage.color = Color.gray;
            // The capture has to happen before SetButtonCallback(false), which replaces the
            // button's callbacks with null.
            callback = Button.GetCallbackList;
            arg = Button.GetArgument;
            SetButtonCallback( false );
        }

        public void SetForceEnabledLongTap( bool flag )
        {
            forceEnabledLongTap = flag;
        }

        void SetButtonCallback( bool enable )
        {
            // callback[i] is indexed by the enum's int value, so the captured list needs an entry
            // for every type from Init up to Max.
            for( var e = eButtonType.Init; e < eButtonType.Max; ++e )
            {
                // With nothing captured, every type is skipped and Enable only changes the colour.
                if( callback == null )
                {
                    continue;
                }

                var i = (int)e;
                if( enabled && callback[i] == null )
                {
                    continue;
                }

                if( forceEnabledLongTap && e == eButtonType.OnLongPush )
                {
                    SingletonMonoBehaviour<UIButtonController>.Instance.SetupButton( Button, this.arg, callback[i], e );
                    continue;
                }

                // A null callback and argument detach that button type; enabling passes the saved
                // pair back.
                var cb = enable ? callback[i] : null;
                var arg = enable ? this.arg : null;
                SingletonMonoBehaviour<UIButtonController>.Instance.SetupButton( Button, arg, cb, e );
            }
        }
	}
}
