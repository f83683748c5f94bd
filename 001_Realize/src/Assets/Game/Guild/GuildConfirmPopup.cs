/*
 * Builds a confirmation popup for a guild role change and opens it. The window starts at zero
 * scale and full transparency before WindowController opens it. The confirm button runs the
 * caller's action, and the close button closes the popup and destroys it. The title, message and
 * permission list are chosen from one of three cases: handing over the master role, removing a
 * sub-master (the target already has position type 2), or appointing a sub-master.
 */
using Assets.UI.Button;
using Realize.Net.Model;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace Assets.Game.Guild
{
	public class GuildConfirmPopup : MonoBehaviour
	{
		private const int SUBMASTER_POSITION_TYPE = 2;

		[SerializeField]
		private WindowController windowCtrl = null;
		[SerializeField]
		private UIButton execButton = null;
		[SerializeField]
		private UIButton closeButton = null;
		[SerializeField]
		private Text titleText = null;
		[SerializeField]
		private Text message = null;
		[SerializeField]
		private Text listText = null;
		[SerializeField]
		private Transform windowScaleRoot = null;
		[SerializeField]
		private CanvasGroup[] windowAlphaRoot = null;

		public void Setup(bool isMasterChange, TGuildMember targetMember, UnityAction execAction)
		{
			windowScaleRoot.localScale = Vector3.zero;
			for (int i = 0; i < windowAlphaRoot.Length; i++)
			{
				windowAlphaRoot[i].alpha = 0;
			}

			// The confirm button only invokes execAction and does not close the popup; closing is
			// left to the caller.
			SingletonMonoBehaviour<UIButtonController>.Instance.SetupButton(execButton, () => execAction(), eButtonType.Init);
			SingletonMonoBehaviour<UIButtonController>.Instance.SetupButton(closeButton, CloseWindow, eButtonType.Init);

			//マスター権限移譲
			if (isMasterChange)
			{
				titleText.text = GuildStringConstants.POPUP_GUILD_APPOINTMENT_TEXT_MASTER;
				message.text = targetMember.TPublicInfo.Name + "　にマスターの権限を移譲しますか？\n\nマスターには以下の権限が与えられます。";
				listText.text = "・設備の購入、強化ができるようになります。\n" +
					"・メンバーを追放することができるようになります。\n" +
					"・メンバーにサブマスター任命をすることができるようになります。\n" +
					"・ギルドの詳細を編集することができるようになります。";
			}
			else
			{
				//サブマスターオフ
				if (targetMember.GuildPositionType == SUBMASTER_POSITION_TYPE)
				{
					titleText.text = GuildStringConstants.POPUP_GUILD_APPOINTMENT_TEXT_SUBMASTER_OFF;
					message.text = targetMember.TPublicInfo.Name + "　のサブマスター権限を解除しますか？";
					listText.text = string.Empty;
				}
				//サブマスターオン
				else
				{
					titleText.text = GuildStringConstants.POPUP_GUILD_APPOINTMENT_TEXT_SUBMASTER_ON;
					message.text = targetMember.TPublicInfo.Name + "　をサブマスターに任命しますか？\n\nサブマスターには以下の権限が与えられます。";
					listText.text = "・設備の設置、取り外しができるようになります。\n" +
						"・募集チャットへ投稿できるようになります。\n" +
						"・参加申請を承認できるようになります。";
				}
			}

			windowCtrl.StartOpenWindow();
		}

		public void CloseWindow()
		{
			// The callback is set before StartCloseWindow so that the popup's GameObject is
			// destroyed when the close finishes; a closed popup cannot be opened again.
			windowCtrl.EndCloseWindowCallBack = () => Destroy(gameObject);
			windowCtrl.StartCloseWindow();
		}
	}
}
