using System;
using System.Collections.Generic;
using Assets.API.User;
using Assets.Game.Common;
using Assets.Game.Shop;
using UnityEngine;

namespace Assets.UI.Dialog
{
    /// <summary>
    /// Opens dialogs (by id, or with a title and text) over every scene; the newest one is on top.
    /// </summary>
    public class DialogControler : SingletonMonoBehaviour<DialogControler>
    {
        readonly List<UIDialog> dialogs = new List<UIDialog>();

        protected override void Awake()
        {
            base.Awake();
            DontDestroyOnLoad(gameObject);
        }

        public bool isShowDialog { get { return dialogs.Count > 0; } }

        /// <summary>The dialog on top, or null.</summary>
        public UIDialog CurrentDialog { get { return dialogs.Count > 0 ? dialogs[dialogs.Count - 1] : null; } }

        public UIDialog OpenDialog(string title, string message, object arg = null, Action<object> onOk = null, Action<object> onCancel = null)
        {
            return Open(0, title, message, arg, onOk, onCancel);
        }

        public UIDialog OpenDialog(int id, object arg = null, Action<object> onOk = null, Action<object> onCancel = null)
        {
            return Open(id, null, null, arg, onOk, onCancel);
        }

        /// <summary>Error dialog: close (retry) and cancel.</summary>
        public UIDialog OpenErrorDialog(int id, object arg, Action<object> onClose, Action<object> onCancel)
        {
            return Open(id, ErrorSettings.ERROR_TITLE, null, arg, onClose, onCancel);
        }

        /// <summary>
        /// Purchase confirmation for a price in jewels: ok passes arg on, or, with fewer jewels than the price, opens
        /// the shop instead (as the gacha's PaymentLessConfirmPopup); cancel only closes it.
        /// </summary>
        public UIDialog OpenShopDialog(int id, int price, object arg, Action<object> onOk, Action<object> onCancel)
        {
            if (ApiUser.Instance.GetManaJewel().GetValueOrDefault() < price) onOk = o => ShopIAPScene.OpenShop(null);
            return Open(id, null, price.ToString(), arg, onOk, onCancel ?? (o => { }));
        }

        UIDialog Open(int id, string title, string message, object arg, Action<object> onOk, Action<object> onCancel)
        {
            var obj = new GameObject("Dialog" + id);
            obj.transform.SetParent(transform);
            var dialog = obj.AddComponent<UIDialog>();
            dialog.Setup(id, title, message, arg, onOk, onCancel);
            dialogs.Add(dialog);
            Debug.Log("Dialog " + id + " open: " + title + " " + message);
            return dialog;
        }

        public void Remove(UIDialog dialog)
        {
            dialogs.Remove(dialog);
        }
    }
}
