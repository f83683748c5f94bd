/*
 * Creates a new user from the name typed into an input field, or passes the field's text out as a
 * UUID to take over. Setup wires the buttons and the field handlers. Create first requests the
 * advertising ID once per process, then sends a user entry request with a freshly generated GUID,
 * the field's name and that ID. On success the GUID is saved through Uuid and isDone is set;
 * OnEnable clears isDone again. While creatingRoutine is set, an entry request is in progress and
 * Create ignores further presses.
 */
using UnityEngine;
using UnityEngine.UI;
using Assets.UI.Button;
using Realize.Net.Api;
using Realize.Net.Model;
using System;
using System.Collections;


namespace Assets.Game.MainMenu.Login
{

    /// <summary>
    /// ユーザー情報生成
    /// </summary>
	public class UserCreate : MonoBehaviour
	{

        /// <summary>
        /// Static and separate from LoginSession's field of the same name; it is sent as
        /// TerminalId.
        /// </summary>
        static string advertisingId = string.Empty;

        [SerializeField]
        private InputField Field = null;
        [SerializeField]
        private UIButton Button = null;
        [SerializeField]
        private UIButton uuidTakeOverButton = null;

        /// <summary>
        /// Receives the field text when the take-over button is pressed while the field is not
        /// empty.
        /// </summary>
        public Action<string> onUuidTakeOver;

        /// <summary>
        /// 終了したかどうか
        /// </summary>
        public bool isDone { get; private set; }

        /// <summary>
        /// 未完了にもどす
        /// </summary>
        void OnEnable()
        {
            // Reset on each enable, so callers polling isDone wait for a fresh creation.
            this.isDone = false;
        }

        //広告IDを確認済みかどうか
        static bool isAdvertisingIdChecked = false;

        //どう実行してるのかステートを保管
        IEnumerator creatingRoutine = null;
        [SerializeField]
        private Material grayscaleMaterial = null;

        /// <summary>
        /// セットアップ
        /// </summary>
        public void Setup()
        {


            // 作成ボタン
            this.Button.OnClickCB = (object arg) =>
            {
                this.Create();
            };


            if (this.uuidTakeOverButton != null)
            {
                // UUID引き継ぎボタン
                this.uuidTakeOverButton.OnClickCB = (object arg) =>
                {
                    this.TakeOverByUUID();
                };
            }

            // テスト用に名前適当にいれとく
            this.Field.text = "ユーグ";


            // Every edit is trimmed and re-checked, which keeps the create button's enabled state
            // in step with the text.
            this.Field.onValueChanged.AddListener(OnValueChangedName);

            this.Field.onValidateInput += Assets.Game.Common.ValidateInputField.ValidateInput;
        }

        /// <summary>
        /// UUID引き継ぎ
        /// </summary>
        private void TakeOverByUUID()
        {
            string inputText = this.Field.text;


            if (string.IsNullOrEmpty(inputText))
            {
                return;
            }

            //引き継いだよという通知
            this.onUuidTakeOver?.Invoke(inputText);

        }

        /// <summary>
        /// ユーザー情報生成
        /// </summary>
        public void Create()
        {
            //蛇足なので入っていた場合は投げる
            if (creatingRoutine != null)
            {
                // An entry request is already running, so this press is ignored.
                return;
            }

            StartCoroutine( this.CheckAdvertisingId() );
        }

        /// <summary>
        /// 広告IDを確認して取る
        /// </summary>
        /// <returns></returns>
        IEnumerator CheckAdvertisingId()
        {

            if (!isAdvertisingIdChecked)
            {
                // ロードに切り替え
                SingletonMonoBehaviour<FadeController>.Instance.SetLoadingImg(true);

                // 広告ID取得
                RequestAdvertisingIdentifierAsync();
                yield return new WaitWhile(() => isAdvertisingIdChecked == false);

                // ロード切り替え
                SingletonMonoBehaviour<FadeController>.Instance.SetLoadingImg(false);
            }

            // A new GUID is made on each Create call. Connection-error retries reuse it, because
            // they restart StartUserEntryApiProc with this same value.
            string uuid = System.Guid.NewGuid().ToString();
            this.creatingRoutine = StartUserEntryApiProc(uuid);
            yield return this.creatingRoutine;
        }



        /// <summary>
        /// 広告ID取得
        /// </summary>
        private void RequestAdvertisingIdentifierAsync()
        {
            // ON/OFF切り替え時に呼ばれる可能性があるので、1回だけ呼ぶようフラグ化する
            if (isAdvertisingIdChecked)
            {
                Debug.Log("Application.RequestAdvertisingIdentifierAsync already exec.");
                return;
            }

            advertisingId = string.Empty;

            //Android/iOSで広告ID取得
            bool result = Application.RequestAdvertisingIdentifierAsync(
                (advertisingId, trackingEnabled, errorMsg) =>
                {
                    // On success the flag is set inside the callback, so the wait in
                    // CheckAdvertisingId lasts until the platform reports; on failure it is set at
                    // once below.
                    UserCreate.advertisingId = advertisingId;
                    isAdvertisingIdChecked = true;
                }
            );
            if (result)
            {
                Debug.Log("Application.RequestAdvertisingIdentifierAsync success");
            }
            //既に1回呼ばれていたら、falseが返ってくる
            //設定削除するしか呼び出し方手段なさそう？
            //もしくは「機能制限あり」の場合
            else
            {
                Debug.Log("Application.RequestAdvertisingIdentifierAsync failed");
                isAdvertisingIdChecked = true;
            }

        }


        /// <summary>
        /// 新規ユーザー作成処理
        /// </summary>
        /// <param name="uuid"></param>
        /// <returns></returns>
        IEnumerator StartUserEntryApiProc(string uuid)
        {

            var api = UserApi.UserEntry(
                new UserEntryRequest
                {
                    UUID = uuid,
                    Name = this.Field.text,
                    Device = (int)ApiClient.GetDeviceType(),
                    TerminalId = advertisingId
                });
            yield return api.WaitForDone();

            //通信エラーならエラー表示をだす
            if (api.IsConnectionError)
            {
                Assets.UI.Dialog.DialogControler.Instance.OpenErrorDialog(
                    24,
                    null, (_obj) =>
                    {
                        // A retry from the dialog restarts the coroutine with the same uuid and
                        // stores it in creatingRoutine again, so Create ignores presses while it
                        // runs.
                        this.creatingRoutine = this.StartUserEntryApiProc(uuid);
                        this.StartCoroutine(this.creatingRoutine);
                    },
                    (cancel) =>
                    {
                        UIControler.Instance.ChangeNextSceneTitle();
                    });

                // Cleared before leaving, so a new press can start a creation while the dialog is
                // up; a retry from the dialog sets it again.
                this.creatingRoutine = null;

                yield break;
            }
            //エラーだったらエラーを出して終わる
            else if (api.IsError)
            {
                UIControler.Instance.OpenGameError(api);

                //一定以上の場合やめる
                var errorData = Realize.Net.Master.MasterDataCache.Instance.Get<Realize.Net.Master.MErrors>().Find(m => m.ErrorCode == api.error.ErrorCode);
                if (errorData == null || errorData.Type != 1)
                {
                    //人間のほうで切った扱い
                    Tutorial.TutorialStartupFlow.Instance.KillMe();
                }


                this.creatingRoutine = null;

                yield break;
            }

            yield return EndUserEntryApiProc(uuid);
        }

        /// <summary>
        /// 新規ユーザー作成終了処理
        /// </summary> 
        /// <param name="uuid"></param>
        /// <returns></returns>
        IEnumerator EndUserEntryApiProc(string uuid)
        {
            // The saved UUID is the value that LoginSession later reads through GetSavedUuid to
            // create its token.
            Uuid.SetSavedUuid(uuid);
            this.isDone = true;

            this.creatingRoutine = null;

            // Waits one frame before the coroutine ends.
            yield return null;
        }

        private void OnValueChangedName(string text)
        {
            // 前後の空白除去
            text = text.Trim();
            // Writing the trimmed text back keeps leading and trailing spaces out of the field. A
            // name of only spaces, such as "  ", becomes "" and disables the button.
            this.Field.text = text;

            this.ValidationInputCheck(text);
        }

        /// <summary>
        /// 入力内容チェック
        /// </summary>
        /// <param name="text"></param>
        private void ValidationInputCheck(string text)
        {
            // nullか空文字ならボタン押下禁止
            if (string.IsNullOrEmpty(text))
            {
                // A disabled button also gets the grayscale material; enabling removes the
                // override by setting the material to null.
                UIButtonController.Instance.SetButtonEnableToId(this.Button.Id, false);
                this.Button.image.material = this.grayscaleMaterial;
            }
            else
            {
                UIButtonController.Instance.SetButtonEnableToId(this.Button.Id, true);
                this.Button.image.material = null;
            }
        }

    }
}
