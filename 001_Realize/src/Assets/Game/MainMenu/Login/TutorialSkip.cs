/*
 * Controls the tutorial skip button and its yes/no confirmation window. Init shows the skip
 * button, which opens the confirmation. The no button closes the confirmation, and the yes button
 * runs onSkipCallback and hides the confirmation object. Disabled hides the component and all of
 * its parts.
 */
using UnityEngine;
using Assets.UI.Button;
using System;


namespace Assets.Game.MainMenu.Login
{

    /// <summary>
    /// チュートリアルをスキップするウィンドウ
    /// </summary>
    public class TutorialSkip : MonoBehaviour
    {
        [SerializeField]
        private GameObject skipConfirmRoot = null;

        [SerializeField]
        private GameObject skipConfirmObj = null;

        [SerializeField]
        private UnityEngine.UI.Button skipBtn = null;
        [SerializeField]
        private UIButton okBtn = null;

        [SerializeField]
        private UIButton ngBtn = null;

        /// <summary>
        /// Only this class can read it; SkipProc invokes it and skips the call when it is null.
        /// </summary>
        public Action onSkipCallback { private get; set; } = null;

        public void Init()
        {
            // 初期化時に実行するとして、帰ってきたときに再実行されないようにこでしとこ
            // 表示系もこっちでしよ
            this.gameObject.SetActive(true);
            this.skipConfirmObj.SetActive(false);
            this.skipConfirmRoot.SetActive(false);

            var buttonCtrl = UIButtonController.Instance;

            skipBtn.gameObject.SetActive(true);
            // AddListener adds to the existing listeners, so each Init call registers one more
            // handler.
            skipBtn.onClick.AddListener(() => this.ShowConfirmWindow(true));


            // 確認ボタン系
            buttonCtrl.SetupButton(ngBtn, false, ShowConfirmWindow);
            buttonCtrl.SetupButton(okBtn, SkipProc, eButtonType.Init);
        }

        /// <summary>
        /// 無効にする
        /// </summary>
        public void Disabled()
        {
            this.gameObject.SetActive(false);
            this.skipBtn.gameObject.SetActive(false);

            this.skipConfirmObj.SetActive(false);
            this.skipConfirmRoot.SetActive(false);
        }

        /// <summary>
        /// 確認用のウィンドウを表示非表示切り替え
        /// </summary>
        /// <param name="open"></param>
        private void ShowConfirmWindow(object open)
        {
            // The argument arrives as object and is cast, so it must be a boxed bool; any other
            // value throws InvalidCastException.
            this.skipConfirmObj.SetActive((bool)open);
            this.skipConfirmRoot.SetActive((bool)open);
        }

        /// <summary>
        /// ここでスキップ用クラスにコールバック返す
        /// </summary>
        private void SkipProc()
        {
            this.onSkipCallback?.Invoke();
            this.skipConfirmObj.SetActive(false);
        }
    }
}
