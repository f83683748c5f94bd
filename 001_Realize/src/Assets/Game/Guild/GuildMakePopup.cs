/*
 * Runs the guild-creation popup: Setup hides the window, wires the input fields and the create
 * button, then plays the open animation through WindowController. Each edit to the name
 * re-validates it and enables or greys out the button. Pressing the button starts a coroutine that
 * sends GuildCreate and handles connection and game errors. On success it shows a confirmation
 * dialog that moves to GuildScene, and closing the window destroys the popup object.
 */
using UnityEngine;
using UnityEngine.UI;
using Assets.UI.Button;
using Assets.UI.MoveScene;
using System.Collections;
using Realize.Net.Api;
using Realize.Net.Model;
using Assets.UI.Dialog;
using Assets.Game.Common;

namespace Assets.Game.Guild
{
    public class GuildMakePopup : MonoBehaviour
    {
        #region inspecter

        [SerializeField] private WindowController windowCtrl = null;
        [SerializeField] private InputField guildNameText = null;
        [SerializeField] private InputField detailText = null;
        [SerializeField] private Toggle approvalToggle = null;
        [SerializeField] private UIButton execButton = null;
        [SerializeField] private Material grayMaterial = null;
        [SerializeField] private Transform windowScaleRoot = null;
        [SerializeField] private CanvasGroup[] windowAlphaRoot = null;

        #endregion

        #region publics

        public void Setup()
        {
            // Scale and every alpha root start at zero, so the window stays invisible until
            // WindowController animates it open.
            windowScaleRoot.localScale = Vector3.zero;
            for (int i = 0; i < windowAlphaRoot.Length; ++i)
            {
                windowAlphaRoot[i].alpha = 0;
            }

            SingletonMonoBehaviour<UIButtonController>.Instance.SetupButton(execButton, MakeProc);

            // Both fields get the shared character validator, and each has its own change handler
            // that trims its text.
            guildNameText.onValueChanged.AddListener(OnValueChangedName);
            guildNameText.onValidateInput += ValidateInputField.ValidateInput;
            detailText.onValueChanged.AddListener(OnValueChangedComment);
            detailText.onValidateInput += ValidateInputField.ValidateInput;

            // When the window opens with an empty name the button is disabled; when a name is
            // already present, only the grey material is cleared.
            windowCtrl.SetOpenWindowCallBack(obj =>
            {
                if (!string.IsNullOrEmpty(guildNameText.text))
                {
                    execButton.image.material = null;
                }
                else
                {
                    SingletonMonoBehaviour<UIButtonController>.Instance.SetButtonEnableToId(execButton.Id, false);
                }
            }, null, true);
            // The popup owns its GameObject and removes itself once the close animation ends.
            windowCtrl.EndCloseWindowCallBack = () =>
            {
                Destroy(gameObject);
            };
            windowCtrl.StartOpenWindow();
        }
        #endregion

        #region privates
        /// <summary>
        /// Trims both ends and writes the result back, so a name of only spaces, such as "   ",
        /// becomes empty and keeps the create button disabled.
        /// </summary>
        private void OnValueChangedName(string text)
        {
            text = text.Trim();
            guildNameText.text = text;
            ValidationInputCheck(text);
        }

        /// <summary>
        /// Only leading whitespace is removed while editing; trailing whitespace is trimmed when
        /// the request is built.
        /// </summary>
        private void OnValueChangedComment(string text)
        {
            text = text.TrimStart();
            detailText.text = text;
        }

        /// <summary>
        /// Empty text greys the button with grayMaterial and disables it; any non-empty text
        /// restores the default material and enables it.
        /// </summary>
        private void ValidationInputCheck(string text)
        {
            var flag = true;
            if (string.IsNullOrEmpty(text))
            {
                flag = false;
            }

            if (flag)
            {
                execButton.image.material = null;
                SingletonMonoBehaviour<UIButtonController>.Instance.SetButtonEnableToId(execButton.Id, true);
            }
            else
            {
                execButton.image.material = grayMaterial;
                SingletonMonoBehaviour<UIButtonController>.Instance.SetButtonEnableToId(execButton.Id, false);
            }
        }

        private void MakeProc()
        {
            StartCoroutine(StartGuildCreateApiProc());
        }

        /// <summary>
        /// Builds the request from the field values at the moment the coroutine runs, then yields
        /// until the API call finishes.
        /// </summary>
        private IEnumerator StartGuildCreateApiProc()
        {
            var req = new GuildCreateRequest();
            req.Name = guildNameText.text;
            req.Comment = detailText.text.Trim();
            req.IsManualApproval = approvalToggle.isOn;

            var api = GuildApi.GuildCreate(req);

            yield return api.WaitForDone();

            // A connection error opens error dialog 24. Its first callback reruns this whole
            // coroutine, reading the fields again, and its second moves to the title scene.
            if (api.IsConnectionError)
            {
                SingletonMonoBehaviour<DialogControler>.Instance.OpenErrorDialog(24, null, 
                    o => StartCoroutine(StartGuildCreateApiProc()),
                    o => SingletonMonoBehaviour<UIControler>.Instance.ChangeNextSceneTitle());
                yield break;
            }
            else if (api.IsError)
            {
                // Any other API error goes to the shared game-error handler, and no success dialog
                // is shown.
                SingletonMonoBehaviour<UIControler>.Instance.OpenGameError(api);
                yield break;
            }

            EndGuildCreateApiProc();
        }

        private void EndGuildCreateApiProc()
        {
            // The move to GuildScene happens only from the success dialog's callback, after the
            // player responds to it.
            SingletonMonoBehaviour<DialogControler>.Instance.OpenDialog(GuildStringConstants.POPUP_GUILD_MAKE_TITLE, GuildStringConstants.POPUP_GUILD_MAKE_DETAIL_SUCCESS, null, (o) =>
            {
                SingletonMonoBehaviour<ChangeNextScene>.Instance.ChangeNext("GuildScene");
            });
        }
        #endregion
    }
}
