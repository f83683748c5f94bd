/*
 * Shows a popup with the player's battle record. Init hides the window, fills its text from the
 * given parameters and opens it through WindowController, which destroys the popup when the window
 * finishes closing.
 */
using UnityEngine;


namespace Realize.UI.MainMenu.PlayerStatus
{
    /// <summary>
    /// バトル成績ポップアップ
    /// </summary>
    public class BattleRecordPopup : MonoBehaviour
    {
        // ポップアップ制御
        [SerializeField] private WindowController windowCtrl = null;

        // バトル成績用テキスト置き換え処理
        [SerializeField] private PlayerStatusReplaceStrings playerStatusReplaceStrings = null;

        // ポップアップScale
        [SerializeField] private Transform windowScaleRoot = null;

        // ポップアップAlpha
        [SerializeField] private CanvasGroup[] windowAlphaRoot = null;



        /// <summary>
        /// 初期化処理
        /// </summary>
        public void Init(PlayerStatusReplaceStrings.Param param)
        {
            // Scale zero and alpha zero on every CanvasGroup keep the window hidden before
            // StartOpenWindow runs.
            this.windowScaleRoot.localScale = Vector3.zero;
            for (int i = 0; i < this.windowAlphaRoot.Length; i++)
            this.windowAlphaRoot[i].alpha = 0f;

            // バトル成果更新
            playerStatusReplaceStrings.SetupBattleRecord(param);

            // The callback is set before opening, so the popup's GameObject is destroyed when the
            // close finishes; each popup lives through one open and close.
            this.windowCtrl.EndCloseWindowCallBack = () => Destroy(this.gameObject);
            this.windowCtrl.StartOpenWindow();
        }

    }
}
