/*
 * Drives the screen for viewing another guild. Init fills in the basic data, the detail menu and
 * the investment coin display, wires five buttons through UIButtonController, and sets the invite
 * button's state. A mode field chooses which panel ChangeModeView shows, and the member and detail
 * buttons toggle their own modes. The invite button flips between sending a join request (through
 * a GuildTop popup) and cancelling one (confirm dialog, GuildJoinRemove API coroutine, result
 * dialog), and its click handler is rebound at each flip. Hero tapping is turned off while popups
 * or panels are open and turned back on afterwards. onTapBackButton and inviteEvent notify the
 * owner.
 */
using Assets.UI.Dialog;
using Assets.API.User;
using Assets.UI.Button;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Realize.Net.Api;
using Realize.Net.Model;

namespace Assets.Game.Guild
{
	public class GuildOtherTop : MonoBehaviour
	{
		[SerializeField]
		private UIButtonSwitch backButton;		
		[SerializeField]
		private UIButtonSwitch memberButton;
		[SerializeField]
		private UIButtonSwitch detailButoon;

		[SerializeField]
		private GuildMember guildMember;

		[SerializeField]
		private GuildBasicData guildBasicData;


		[SerializeField]
		private GameObject detailMenu;

		[SerializeField]
		private GameObject facilityButton;

		[SerializeField]
		private UIButtonSwitch inviteButton;
		[SerializeField]
		private Text inviteButtonText;

		[SerializeField]
		private GuildDetailOtherMenu guildDetailOtherMenu;

		[SerializeField]
		private GuildSearch guildSearch;
		[SerializeField]
		private UIButtonSwitch searchButton;

		[SerializeField]
		private GuildCoinData guildCoinData;

		/// <summary>
		/// The guild being viewed. Init sets it; the member panel and the join-remove request read
		/// it.
		/// </summary>
		private TGuild tGuild;

		public delegate void OnTapBackButton();
		/// <summary>
		/// Invoked when back is pressed outside member and detail mode.
		/// </summary>
		public OnTapBackButton onTapBackButton;

		public delegate void InviteEvent();
		/// <summary>
		/// Invoked after a join request is sent or a cancellation is confirmed.
		/// </summary>
		public InviteEvent inviteEvent;

		public enum MODE
		{
			MODE_NONE,
			MODE_MEMBER,
			MODE_DETAIL,
			MODE_SEARCH,
		}
		/// <summary>
		/// Current panel; NONE shows only the base view.
		/// </summary>
		MODE mode = MODE.MODE_NONE;

		public void Init(TGuild otherGuild, GuildInvestmentInfo investmentInfo)
		{
			tGuild = otherGuild;

			mode = MODE.MODE_NONE;
			guildBasicData.Setup(otherGuild);
			guildDetailOtherMenu.Setup(otherGuild);

			//投資情報の更新
			if (investmentInfo != null && investmentInfo.InvestmentMStakItemInfos != null && investmentInfo.InvestmentMStakItemInfos.Count > 0)
			{
				// Only a non-empty item list updates the coins; null info, a null list or an empty
				// list all reset the coin display.
				guildCoinData.UpdateGuildInvestmentInfo(investmentInfo.InvestmentMStakItemInfos);
			}
			else
			{
				guildCoinData.ResetCoinInfo();
			}
			
			// Every button starts with its initial handler. The invite handler is later rebound by
			// FinishInvite and FinishRemoveResponse.
			SingletonMonoBehaviour<UIButtonController>.Instance.SetupButton(backButton, ClickBackButton, eButtonType.Init);
			SingletonMonoBehaviour<UIButtonController>.Instance.SetupButton(memberButton, ClickMemberButton, eButtonType.Init);
			SingletonMonoBehaviour<UIButtonController>.Instance.SetupButton(detailButoon, ClickDetailButton, eButtonType.Init);
			SingletonMonoBehaviour<UIButtonController>.Instance.SetupButton(inviteButton, ClickInviteButton, eButtonType.Init);
			SingletonMonoBehaviour<UIButtonController>.Instance.SetupButton(searchButton, ClickSerachButton, eButtonType.Init);
			SingletonMonoBehaviour<UIButtonController>.Instance.SetButtonEnableToId(backButton.Id, true);
			SingletonMonoBehaviour<UIButtonController>.Instance.SetButtonEnableToId(memberButton.Id, true);
			SingletonMonoBehaviour<UIButtonController>.Instance.SetButtonEnableToId(detailButoon.Id, true);
			SingletonMonoBehaviour<UIButtonController>.Instance.SetButtonEnableToId(inviteButton.Id, true);
			SingletonMonoBehaviour<UIButtonController>.Instance.SetButtonEnableToId(searchButton.Id, true);

			// Initial state: unpressed image and the send-request handler.
			inviteButtonText.text = "参加申請";
			inviteButton.UpdateImg(false);

			//参照で自身のギルドに参加申請できないように修正
			inviteButton.gameObject.SetActive(!SingletonMonoBehaviour<GuildTop>.Instance.isGuildJoin());

			//参照で新施設の生成/レベルアップが出来ないように修正
			facilityButton.gameObject.SetActive(SingletonMonoBehaviour<GuildTop>.Instance.isGuildJoin());

			// Init has forced NONE above, so a mode left over from a previously viewed guild is
			// not carried over.
			ChangeModeView();

			// Any non-null join-request collection, even an empty one, switches the button to
			// cancel mode.
			if( tGuild.TPlayerToGuildJoinRequests != null )
			{
				//参加申請が送られているので、ボタンを変える
				Debug.Log(tGuild.TPlayerToGuildJoinRequests);
				FinishInvite();
			}
		}

		private void ClickBackButton()
		{
			// Back closes an open member or detail panel. In NONE or SEARCH it leaves the screen,
			// and the search button reuses this path.
			if (mode == MODE.MODE_MEMBER || mode == MODE.MODE_DETAIL)
			{
				mode = MODE.MODE_NONE;
				ChangeModeView();
			}
			else
			{
				if (onTapBackButton != null) onTapBackButton();
				SingletonMonoBehaviour<GuildHero>.Instance.SetHeroTapAccept(false);
			}
		}
		
		/*
		 * 参加申請ボタン押下
		 */
		private void ClickInviteButton()
		{
			// Hero taps stay off while the popup is open; FinishInvite turns them back on once the
			// request completes.
			SingletonMonoBehaviour<GuildHero>.Instance.SetHeroTapAccept(false);
			SingletonMonoBehaviour<GuildTop>.Instance.CreateRequestPopup(tGuild, delegate()
			{
				FinishInvite();
				if (inviteEvent != null) inviteEvent();
			});
		}

		/*
		 * 参加申請取消ボタン押下
		 */
		private void ClickInviteCancelButton()
		{
			SingletonMonoBehaviour<GuildHero>.Instance.SetHeroTapAccept(false);
			//申請取消の問合せ
			SingletonMonoBehaviour<DialogControler>.Instance.OpenDialog(GuildStringConstants.POPUP_GUILD_JOIN_REMOVE_TITLE, GuildStringConstants.POPUP_GUILD_JOIN_REMOVE_CONFIRM_MSG, null,
				delegate (object arg)
				{
					// The API call starts only on confirm; the cancel branch just turns hero taps
					// back on.
					StartCoroutine(StartGuildJoinRemoveApiProc(tGuild.Id));
				},
				delegate (object arg)
				{
					SingletonMonoBehaviour<GuildHero>.Instance.SetHeroTapAccept(true);
				});
		}

		/*
		 * 検索ボタン
		 */
		private void ClickSerachButton()
		{
			//検索画面に戻る
			ClickBackButton();
		}


		/*
		 * 参加申請終了
		 */
		private void FinishInvite()
		{
			//参加申請明示
			inviteButtonText.text = "参加申請";

			//参加申請取消ボタン
			SingletonMonoBehaviour<UIButtonController>.Instance.SetupButton(inviteButton, ClickInviteCancelButton, eButtonType.Init);
			// The pressed image marks the sent-request state, in which a tap now cancels the
			// request.
			inviteButton.UpdateImg(true);

			SingletonMonoBehaviour<GuildHero>.Instance.SetHeroTapAccept(true);
		}

		/*
		 * 画像更新
		 */
		private IEnumerator UpdateImage()
		{
			yield return new WaitForSeconds(0.2f);
			inviteButton.UpdateImg(true);
		}

		/*
		 * 参加申請取り消し終わり
		 */
		private void FinishRemoveResponse()
		{
			// Restores the send-request state: unpressed image and the send handler.
			inviteButton.UpdateImg(false);
			inviteButtonText.text = "参加申請";
			inviteButton.enabled = true;
			SingletonMonoBehaviour<UIButtonController>.Instance.SetupButton(inviteButton, ClickInviteButton, eButtonType.Init);
			SingletonMonoBehaviour<GuildHero>.Instance.SetHeroTapAccept(true);
		}

		/*
		 * 参加申請取り消し通信開始
		 * GuildJoinRemove
		 */
		private IEnumerator StartGuildJoinRemoveApiProc(int? tGuildId)
		{
			// The nullable guild id is sent as is.
			var api = GuildApi.GuildJoinRemove(new GuildJoinRemoveRequest()
			{
				TGuildId		= tGuildId,
			});
			yield return api.WaitForDone();

			// On a connection error the dialog offers a retry, which restarts this coroutine with
			// the same id, or a return to the title screen; nothing after this runs.
			if (api.IsConnectionError)
			{
				//.接続エラー系処理
				SingletonMonoBehaviour<DialogControler>.Instance.OpenErrorDialog(
					24,
					null,
					delegate (object obj)
					{
						//.再試行
						StartCoroutine(StartGuildJoinRemoveApiProc(tGuildId));
		            },
					delegate (object obj)
					{
						//.title画面へ戻す
						SingletonMonoBehaviour<UIControler>.Instance.ChangeNextSceneTitle();
					});
				
				yield break;
			}

			//通信終了後のステータスをチェック.ゲーム起因のエラーが無いなら通過
			if (api.IsError)
			{
				//.ゲーム起因のエラーメッセージ
				SingletonMonoBehaviour<UIControler>.Instance.OpenGameError(api);
				// A game-side error is shown and the coroutine stops, leaving the button in cancel
				// mode.
				yield break;
			}
			else
			{
				//通信終了後処理を呼ぶ
				EndGuildJoinRemoveApiProc();
			}
		}

		/*
		 * 参加申請取り消し終了
		 */
		private void EndGuildJoinRemoveApiProc()
		{
			string title = GuildStringConstants.POPUP_GUILD_JOIN_REMOVE_TITLE;
			string message = GuildStringConstants.POPUP_GUILD_JOIN_REMOVE_MSG;

			// The button resets only in the dialog's positive callback, after the user closes the
			// result message.
			SingletonMonoBehaviour<DialogControler>.Instance.OpenDialog(title, message, null,
				delegate (object arg)
				{
					FinishRemoveResponse();
					if (inviteEvent != null) inviteEvent();
				},
				null);
		}

		private void ClickMemberButton()
		{
			// Pressing the active mode's button returns to NONE; otherwise it switches to member
			// mode.
			if (mode == MODE.MODE_MEMBER)
			{
				mode = MODE.MODE_NONE;
			}
			else
			{
				mode = MODE.MODE_MEMBER;
			}
			ChangeModeView();
		}

		private void ClickDetailButton()
		{
			if (mode == MODE.MODE_DETAIL)
			{
				mode = MODE.MODE_NONE;
			}
			else
			{
				mode = MODE.MODE_DETAIL;
			}
			ChangeModeView();
		}

		private void ChangeModeView()
		{
			switch (mode)
			{
				
				// Unknown values share the NONE branch.
				case MODE.MODE_NONE:
				default:
					detailMenu.SetActive(false);
					guildMember.gameObject.SetActive(false);
					guildSearch.gameObject.SetActive(false);
					detailButoon.gameObject.SetActive(true);
					detailButoon.UpdateImg(false);
					searchButton.UpdateImg(false);
					memberButton.UpdateImg(false);
					SingletonMonoBehaviour<GuildHero>.Instance.SetHeroTapAccept(true);
				break;

				// Detail mode leaves the search panel and the detail button's visibility as they
				// were.
				case MODE.MODE_DETAIL:
					detailMenu.SetActive(true);
					guildMember.gameObject.SetActive(false);
					detailButoon.UpdateImg(true);
					searchButton.UpdateImg(false);
					memberButton.UpdateImg(false);
					SingletonMonoBehaviour<GuildHero>.Instance.SetHeroTapAccept(false);
				break;

				case MODE.MODE_MEMBER:
					guildMember.gameObject.SetActive(true);
					detailButoon.gameObject.SetActive(true);
					guildSearch.gameObject.SetActive(false);
					// The member panel is rebuilt from tGuild.TGuildMembers each time it opens,
					// and its count and the guild level feed the header text; the list must be
					// non-null here.
					guildMember.Setup(tGuild.TGuildMembers, true);
					guildMember.SetMemberText(tGuild.TGuildMembers.Count, tGuild.Level);
					detailButoon.UpdateImg(false);
					searchButton.UpdateImg(false);
					memberButton.UpdateImg(true);
					detailMenu.SetActive(false);
					SingletonMonoBehaviour<GuildHero>.Instance.SetHeroTapAccept(false);
					break;

				// The only case that hides the detail button.
				case MODE.MODE_SEARCH:
					guildSearch.gameObject.SetActive(true);
					detailButoon.gameObject.SetActive(false);
					guildMember.gameObject.SetActive(false);
					searchButton.UpdateImg(true);
					detailButoon.UpdateImg(false);
					memberButton.UpdateImg(false);
					SingletonMonoBehaviour<GuildHero>.Instance.SetHeroTapAccept(false);
					break;

			}
		}

		/// <summary>
		/// Lets callers close any open panel and return to the base view.
		/// </summary>
		public void ResetGuildMode()
		{
			mode = MODE.MODE_NONE;
			ChangeModeView();
		}

	}
}
