/*
 * Runs the login sequence against the game server as chained coroutines: after a one-time
 * advertising ID request, it creates a token from the saved UUID, logs in and fetches my-room
 * data, stopping at the first failure. Each API step retries on connection errors behind an error
 * dialog, sending the request again when the dialog closes normally and going to the title scene
 * if it is cancelled. Any other error shows the game error screen and ends the chain. onRequest is
 * raised with a step name before the token, login and my-room steps, and onSucceeded is raised
 * once the last step has stored the user data. RequestSecuritKeyGet is a separate coroutine that
 * loads the API client's public and signature keys.
 */
using Realize.Net.Api;
using Realize.Net.Model;
using UnityEngine;
using System.Collections;
using Assets.UI.Button;

namespace Assets.Game.MainMenu.Login
{
    /// <summary>
    /// セッション開始
    /// </summary>
    public class LoginSession
    {

        /// <summary>
        /// Static, so every instance shares it; the advertising ID callback fills it and the login
        /// request sends it.
        /// </summary>
        static string advertisingId = string.Empty;
        /// <summary>
        /// Error text from the advertising ID callback, kept with the ID and written to the log.
        /// </summary>
        static string errorMsg = string.Empty;

        /// <summary>
        /// Raised with "Token", "Login" or "Myroom" just before that step's request starts.
        /// </summary>
        public UserSessionEvent onRequest = new UserSessionEvent();
        /// <summary>
        /// Raised once with "Login" after my-room data is stored and isLoginSucceeded is set.
        /// </summary>
        public UserSessionEvent onSucceeded = new UserSessionEvent();
        public UserSessionEvent onError = new UserSessionEvent();

        /// <summary>
        /// ログインが成功したかどうか
        /// </summary>
        public bool isLoginSucceeded { get; private set; }

        /// <summary>
        /// OAuthエラーが発生してしまったかどうか
        /// </summary>
        public bool isOAuthError { get; private set; }

        /// <summary>
        /// 必要な鍵情報を取得する
        /// </summary>
        /// <returns></returns>
        public IEnumerator RequestSecuritKeyGet()
        {
            // Callers yield on this to wait until the keys are set or the flow has stopped by
            // cancel or error.
            yield return StartSecuritKeyGetApiProc();
        }

        /// <summary>
        /// Loops until the key request succeeds. A connection error opens error dialog 24 and waits
        /// for it to close, then retries unless the cancel callback ran; any other error shows the
        /// game error screen and exits without setting keys.
        /// </summary>
        IEnumerator StartSecuritKeyGetApiProc()
        {
            var isCancel = false;
            ApiRequest<SecuritKeyGetResponse> api;

            while (true)
            {
                var request = new SecuritKeyGetRequest();
                api = SecurityKeyApi.SecurityKeyGet(request);

                yield return api.WaitForDone();

                //渡された処理でダイアログだしたり戻したりしてもらうよ！
                if (api.IsConnectionError)
                {
                    Assets.UI.Dialog.DialogControler dMgr = Assets.UI.Dialog.DialogControler.Instance;
                    // The first callback does nothing, so closing the dialog that way falls
                    // through to continue and sends a fresh request; the cancel callback flags the
                    // loop to stop and switches to the title scene.
                    dMgr.OpenErrorDialog(24,
                                          null, (_obj) =>
                                          {
                                              return;

                                          },
                                              (cancel) =>
                                              {
                                                  isCancel = true;
                                                  UIControler.Instance.ChangeNextSceneTitle();

                                              });
                    // Waits until no dialog is shown, so isCancel is read only after the player
                    // has chosen.
                    yield return new WaitWhile(() => Assets.UI.Dialog.DialogControler.Instance.isShowDialog);


                    if (isCancel)
                    {
                        yield break;
                    }

                    continue;
                }
                if (api.IsError)
                {
                    //通信できてエラーだたらダイアログ出して終わりー
                    UIControler.Instance.OpenGameError(api);
                    yield break;
                }

                break;
            }

            // Reached only after a successful request, so api.response holds the key data.
            EndSecuritKeyGetApiProc(api.response);
        }







        void EndSecuritKeyGetApiProc(SecuritKeyGetResponse response)
        {
            // Both keys are stored on the ApiClient singleton.
            ApiClient.Instance.SetPublicKey(response.PublicKey);
            ApiClient.Instance.SetSignatureKey(response.SignatureKey);
        }

        /// <summary>
        /// ユーザー情報削除
        /// </summary>
        public static void DeleteUser()
        {
            // Clears the cached preference key first; DeleteAll then removes every PlayerPrefs
            // entry, including the saved UUID, so Uuid.hasUuid reads false afterwards.
            Uuid.ResetPrefKey();
            PlayerPrefs.DeleteAll();
            // 削除
            SingletonMonoBehaviour<Game.Common.Notification.PushManager>.Instance.DeleteAllLocalPush();
            // APIのユーザー情報削除
            SingletonMonoBehaviour<Assets.API.User.ApiUser>.Instance.ResetTUser();
        }


        /// <summary>
        /// 広告ID取得
        /// </summary>
        private void RequestAdvertisingIdentifierAsync()
        {
            // ON/OFF切り替え時に呼ばれる可能性があるので、1回だけ呼ぶようフラグ化する
            if (isAdvertisingIdChecked)
            {
                // The flag is static and never reset in this class, so later calls in the same
                // process stop here.
                Debug.Log("Application.RequestAdvertisingIdentifierAsync already exec.");
                return;
            }

            // Old values are cleared before the request. If the callback never runs, login sends
            // an empty ID and, because trackingEnabled stays null, false for tracking.
            advertisingId = string.Empty;
            trackingEnabled = null;
            errorMsg = string.Empty;
            //Android/iOSで広告ID取得
            bool result = Application.RequestAdvertisingIdentifierAsync(
                (advertisingId, trackingEnabled, errorMsg) =>
                {
                    // The lambda parameters shadow the static fields, so the class name is needed
                    // to write to them.
                    LoginSession.advertisingId = advertisingId;
                    LoginSession.trackingEnabled = trackingEnabled;
                    LoginSession.errorMsg = errorMsg;

                    Debug.Log(
                        "advertisingId(AndroidはAdvertising iOSはIDFA):" + advertisingId +
                        "\ntrackingEnabled:" + trackingEnabled +
                        "\nerrorMsg:" + errorMsg);
                }
            );
            // Both branches set the flag, so the request is issued at most once per process and
            // the wait in Login can end.
            if (result)
            {
                Debug.Log("Application.RequestAdvertisingIdentifierAsync success");
                isAdvertisingIdChecked = true;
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
        /// Static, so the one-time request holds across every LoginSession instance.
        /// </summary>
        static bool isAdvertisingIdChecked = false;
        /// <summary>
        /// Null until the callback reports; the login request maps null to false.
        /// </summary>
        static bool? trackingEnabled = null;

        #region Login

        /// <summary>
        /// ログイン
        /// </summary>
        /// <returns></returns>
        public IEnumerator Login()
        {
            // フラグを初期化する
            isLoginSucceeded = false;
            // Both flags are reset first, so a caller reading them after a rerun sees only this
            // attempt's result.
            isOAuthError = false;

            // 広告IDが取得できてなかったら
            if (!isAdvertisingIdChecked)
            {
                // ロードに切り替え
                SingletonMonoBehaviour<FadeController>.Instance.SetLoadingImg(true);

                // 広告ID取得
                RequestAdvertisingIdentifierAsync();
                // The loading image is shown only for this wait.
                yield return new WaitWhile(() => isAdvertisingIdChecked == false);

                // ロード切り替え
                SingletonMonoBehaviour<FadeController>.Instance.SetLoadingImg(false);
            }

            // トークン作成
            onRequest.Invoke("Token");
            // The token, login and my-room steps chain through nested yields. This coroutine
            // therefore ends only when the whole chain has ended, by success, cancel or error.
            yield return StartUserCreateTokenApiProc();
        }

        /// <summary>
        /// トークン作成取得
        /// </summary>
        /// <returns></returns>
        IEnumerator StartUserCreateTokenApiProc()
        {
            // Same retry pattern as the key request.
            var isCancel = false;
            ApiRequest<UserCreateTokenResponse> api;

            while (true)
            {
                // Rebuilt on each pass. GetSavedUuid also pushes the UUID into ApiClient, so the
                // client holds it before the token call.
                var request = new UserCreateTokenRequest
                {
                    UUID = Uuid.GetSavedUuid(),
                    Device = (int)ApiClient.GetDeviceType(),

                };

                api = UserApi.UserCreateToken(request);

                yield return api.WaitForDone();

                //渡された処理でダイアログだしたり戻したりしてもらうよ！
                if (api.IsConnectionError)
                {
                    Assets.UI.Dialog.DialogControler dMgr = Assets.UI.Dialog.DialogControler.Instance;
                    dMgr.OpenErrorDialog(24,
                                          null, (_obj) =>
                                          {
                                              return;

                                          },
                                              (cancel) =>
                                              {
                                                  isCancel = true;
                                                  UIControler.Instance.ChangeNextSceneTitle();

                                              });
                    yield return new WaitWhile(() => Assets.UI.Dialog.DialogControler.Instance.isShowDialog);

                    if (isCancel)
                    {
                        yield break;
                    }
                    continue;
                }
                if (api.IsError)
                {
                    //通信できてエラーだたらダイアログ出して終わりー
                    UIControler.Instance.OpenGameError(api);
                    yield break;
                }
                break;
            }

            // Reached only after success; the token is handed on and the login step starts from
            // there.
            yield return EndUserCreateTokenApiProc(api.response.Token);
        }


        /// <summary>
        /// トークン作成取得
        /// </summary>
        /// <returns></returns>
        IEnumerator EndUserCreateTokenApiProc(string token)
        {
            // The token is stored on ApiClient before the login step begins.
            ApiClient.Instance.SetToken(token);


            // ログイン
            onRequest.Invoke("Login");
            yield return StartUserLoginApiProc();
        }

        /// <summary>
        /// ログイン
        /// </summary>
        /// <returns></returns>
        IEnumerator StartUserLoginApiProc()
        {
            var isCancel = false;

            while (true)
            {
                var request = new UserLoginRequest();
                request.AdvertisingId = advertisingId;
                // If the advertising callback never reported, trackingEnabled is still null and is
                // sent as false.
                request.IsTrackingEnabled = trackingEnabled ?? false;

                var api = UserApi.UserLogin(request);

                yield return api.WaitForDone();

                //渡された処理でダイアログだしたり戻したりしてもらうよ！
                if (api.IsConnectionError)
                {
                    Assets.UI.Dialog.DialogControler dMgr = Assets.UI.Dialog.DialogControler.Instance;
                    dMgr.OpenErrorDialog(24,
                                          null, (_obj) =>
                                          {
                                              return;

                                          },
                                              (cancel) =>
                                              {
                                                  isCancel = true;
                                                  UIControler.Instance.ChangeNextSceneTitle();

                                              });
                    yield return new WaitWhile(() => Assets.UI.Dialog.DialogControler.Instance.isShowDialog);

                    if (isCancel)
                    {
                        yield break;
                    }

                    continue;
                }
                if (api.IsError)
                {
                    //OAuthエラーだったらトークン取り直し
                    if (api.error.ErrorCode == "UA00001")
                    {
                        isOAuthError = true;
                        //遷移先を指定しないとあかんから
                        PlayerPrefs.DeleteKey("takeoverFlg");
                        PlayerPrefs.Save();

                        yield break;
                    }
                    //通信できてエラーだたらダイアログ出して終わりー
                    UIControler.Instance.OpenGameError(api);
                    yield break;
                }

                break;

            }
            yield return EndUserLoginApiProc();
        }

        /// <summary>
        /// ログイン完了
        /// </summary>
        /// <returns></returns>
        IEnumerator EndUserLoginApiProc()
        {
            //マイルーム
            onRequest.Invoke("Myroom");
            // The my-room fetch is the last step of the chain.
            yield return StartMyRoomApiProc();
        }

        /// <summary>
        /// マイルーム情報取得
        /// </summary>
        /// <returns></returns>
        IEnumerator StartMyRoomApiProc()
        {
            // If the push manager instance is null, the device token stays empty. The type is set
            // to AndroidFCM in either case, and both values go into every my-room request.
            var pushManager = SingletonMonoBehaviour<Game.Common.Notification.PushManager>.Instance;
            string deviceToken = string.Empty;
            Realize.Api.Models.Enums.DeviceTokenType tokenType = Realize.Api.Models.Enums.DeviceTokenType.None;
            if (pushManager != null) deviceToken = pushManager.GetPushToken();
            tokenType = Realize.Api.Models.Enums.DeviceTokenType.AndroidFCM;

            var isCancel = false;
            ApiRequest<MyRoomIndexResponse> api;

            while (true)
            {
                var request = new MyRoomIndexRequest
                {
                    DeviceToken = deviceToken,
                    DeviceTokenType = (int)tokenType
                };

                api = MyRoomApi.MyRoomIndex(request);

                yield return api.WaitForDone();

                //渡された処理でダイアログだしたり戻したりしてもらうよ！
                if (api.IsConnectionError)
                {
                    Assets.UI.Dialog.DialogControler dMgr = Assets.UI.Dialog.DialogControler.Instance;
                    dMgr.OpenErrorDialog(24,
                                          null, (_obj) =>
                                          {
                                              return;

                                          },
                                             (cancel) =>
                                             {
                                                 isCancel = true;
                                                 UIControler.Instance.ChangeNextSceneTitle();

                                             });
                    yield return new WaitWhile(() => Assets.UI.Dialog.DialogControler.Instance.isShowDialog);

                    if (isCancel)
                    {
                        yield break;
                    }

                    continue;
                }
                // A null response is handled like an error, so EndMyRoomApiProc never receives
                // null.
                if (api.IsError || api.response == null)
                {
                    //通信できてエラーだたらダイアログ出して終わりー
                    UIControler.Instance.OpenGameError(api);
                    yield break;
                }

                break;
            }

            EndMyRoomApiProc(api.response);
        }

        /// <summary>
        /// マイルーム情報取得
        /// </summary>
        /// <returns></returns>
        void EndMyRoomApiProc(MyRoomIndexResponse response)
        {
            // Stores the response on ApiUser. Then the saved UUID and ApiUser's public ID go to
            // the SmartBeat and PartyTrack managers, and missions are set up.
            API.User.ApiUser.Instance.SetMyHomeResponse(response);


            //スマートビートSDKにUUIDとUserIDを渡しておくよ
            RealizeSmartBeatManager.Instance.init(Uuid.GetSavedUuid(), API.User.ApiUser.Instance.GetPublicId());

            //パーティトラックにユーザーIDを渡しておく
            PartyTrackManager.Instance.SendUserId(API.User.ApiUser.Instance.GetPublicId());

            //ミッション情報を渡しておくぜ
            UI.Mission.MissionController.Instance.Setup();


            // The success flags and onSucceeded come last, so a listener sees them only after all
            // the setup above has run.
            isLoginSucceeded = true;
            API.User.ApiUser.Instance.isLoginFlow = true;
            //正常に終了したことを通知
            onSucceeded.Invoke("Login");
        }

        #endregion

    }
}
