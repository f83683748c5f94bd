using System;
using Assets.UI.Button;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.UI.Dialog
{
    /// <summary>
    /// One open dialog. Its ok/close button calls onOk and its cancel button onCancel, each with the
    /// caller's argument, before the dialog closes; the cancel button shows only when there is a cancel callback.
    /// </summary>
    public class UIDialog : MonoBehaviour
    {
        public Text titleText;
        public Text messageText;
        public UIButton okButton;
        public UIButton cancelButton;

        /// <summary>Dialog id (0 for a dialog opened with its own title and text).</summary>
        public int Id { get; private set; }

        public void Setup(int id, string title, string message, object arg, Action<object> onOk, Action<object> onCancel)
        {
            Id = id;
            titleText.text = title;
            messageText.text = message;
            var ctrl = SingletonMonoBehaviour<UIButtonController>.Instance;
            ctrl.SetupButton(okButton, arg, o => Close(onOk, o));
            ctrl.SetupButton(cancelButton, arg, o => Close(onCancel, o));
            cancelButton.gameObject.SetActive(onCancel != null);
        }

        void Close(Action<object> cb, object arg)
        {
            if (cb != null) cb(arg);
            SingletonMonoBehaviour<DialogControler>.Instance.Remove(this);
            Destroy(gameObject);
        }
    }
}
