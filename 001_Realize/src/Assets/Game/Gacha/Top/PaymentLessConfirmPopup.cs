/*
 * One-shot confirmation window with OK and cancel buttons. Setup hides the window, binds both
 * buttons and opens it. Either button runs its action and then closes the window, and the end of
 * the close animation destroys this object.
 */
using Assets.UI.Button;
using System;
using UnityEngine;

namespace Assets.Game.Gacha.Top {
    public class PaymentLessConfirmPopup : MonoBehaviour {
        [SerializeField] WindowController windowCtrl;
        [SerializeField] UIButton okButton;
        [SerializeField] UIButton ngButton;
        [SerializeField] Transform windowScaleRoot;
        [SerializeField] CanvasGroup[] windowAlphaRoot;

        public void Setup(Action okAction, Action ngAction) {
            // Starting at zero scale and zero alpha keeps the window invisible until
            // StartOpenWindow brings it in.
            windowScaleRoot.localScale = Vector3.zero;
            for(int i = 0; i < windowAlphaRoot.Length; ++i) {
                windowAlphaRoot[i].alpha = 0f;
            }

            UIButtonController.Instance.SetupButton(okButton, () => { OnOk(okAction); }, eButtonType.Init);
            UIButtonController.Instance.SetupButton(ngButton, () => { OnNg(ngAction); }, eButtonType.Init);
            // The object is destroyed when closing finishes, so each popup instance handles a
            // single confirmation.
            windowCtrl.EndCloseWindowCallBack = new Action(() =>
            {
                Destroy(this.gameObject);
            });
            windowCtrl.StartOpenWindow();
        }

        void OnOk(Action action) {
            // The caller's action runs before closing starts; a null action only closes the
            // window.
            if(action != null) action.Invoke();
            windowCtrl.StartCloseWindow();
        }
        void OnNg(Action action) {
            if(action != null) action.Invoke();
            windowCtrl.StartCloseWindow();
        }
    }
}
