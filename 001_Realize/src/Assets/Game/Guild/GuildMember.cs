/*
 * Shows a guild's member list and runs the officer actions on it. Setup rebuilds the rows through
 * InitList, which puts the master first and sorts the rest, and subscribes to each row's button
 * events. The appointment, release, master-change and expel handlers confirm through a popup or
 * dialog, then start a coroutine that calls the guild API. On success the server's member list is
 * written back into the shared TGuild held by GuildTop, and the list is rebuilt when the dialog
 * closes. A master change instead reloads the guild scene.
 */
using Assets.API.User;
using Assets.UI.Button;
using Assets.UI.Dialog;
using Assets.UI.Icon;
using Assets.UI.MoveScene;
using Realize.Api.Models.Enums;
using Realize.Net.Api;
using Realize.Net.Master;
using Realize.Net.Model;
using Realize.UI.MainMenu.PlayerStatus;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.Game.Guild
{
	/// <summary>
	/// Owns the rows it creates in listItems and destroys them on each rebuild, so rows are never
	/// reused.
	/// </summary>
	public class GuildMember : MonoBehaviour
	{

		private List<GuildMemberListItem> listItems = new List<GuildMemberListItem>();

		[SerializeField]
		private ScrollRect scroll;

		[SerializeField]
		private GameObject userProfilePrefab;

		[SerializeField]
		private GameObject confirmPrefab;

		[SerializeField]
		private GameObject guildAppointmentConfirmPrefab;

		[SerializeField]
		private GameObject guildMemberListItem;

		[SerializeField]
		private Text memberNumText;

		[SerializeField]
		private UIButton changeButton;

		/// <summary>
		/// Number of sub-masters counted at the last rebuild with two or more members; with one
		/// member it keeps its previous value. Each row gets it to decide whether to offer
		/// appointment.
		/// </summary>
		private int subMastarCount;

		public void Setup(List<TGuildMember> tGuildMember, bool otherGuild = false)
		{
			// A foreign guild's list hides the view toggle; for the player's own guild, the toggle
			// cycles every row through its three panels.
			if (otherGuild)
			{
				changeButton.gameObject.SetActive(false);
			}
			else
			{
				changeButton.gameObject.SetActive(true);
				SingletonMonoBehaviour<UIButtonController>.Instance.SetupButton(changeButton, delegate
				{
					ChangeItemView();
				});
			}
			InitList(tGuildMember, otherGuild);
		}

		/// <summary>
		/// Shows "current / cap", taking the cap from the MGuildLvs row whose Level equals the
		/// guild level. A null level matches no row.
		/// </summary>
		public void SetMemberText(int memberNum, int? level)
		{
			List<MGuildLvs> list = SingletonMonoBehaviour<MasterDataCache>.Instance.Get<MGuildLvs>();
			MGuildLvs mGuildLvs = list.Find((MGuildLvs x) => x.Level == level.GetValueOrDefault() && level.HasValue);
			memberNumText.text = memberNum + " / " + mGuildLvs.MemberNum;
		}

		/// <summary>
		/// Works on the caller's list in place: the master entry is removed, the list is sorted and
		/// the master is inserted back.
		/// </summary>
		private void InitList(List<TGuildMember> tGuildMember, bool otherGuild = false)
		{
			// Old rows are destroyed first so that repeated calls after API updates do not stack
			// duplicates under scroll.content.
			foreach (GuildMemberListItem listItem in listItems)
			{
				UnityEngine.Object.Destroy(listItem.gameObject);
			}
			listItems.Clear();
			if (tGuildMember.Count > 1)
			{
				List<TGuildMember> subMasters = tGuildMember.FindAll((TGuildMember x) => x.GuildPositionType.Value == (int)GuildPositionType.SubMaster);
				subMastarCount = subMasters.Count;
				// Stays an empty TGuildMember if no entry has the Master position.
				TGuildMember master = new TGuildMember();
				foreach (TGuildMember member in tGuildMember)
				{
					if (member.GuildPositionType.Value == (int)GuildPositionType.Master)
					{
						master = member;
						// Removing during the foreach is only possible because the loop breaks at
						// once, before the enumerator moves on.
						tGuildMember.Remove(member);
						break;
					}
				}
				// The comparer returns b minus a, so larger position values come first. With a = 1
				// and b = 0 it returns -1 and a is placed first. Equal positions go by earlier
				// JoinDate.
				tGuildMember.Sort(delegate(TGuildMember a, TGuildMember b)
				{
					int byPosition = b.GuildPositionType.Value - a.GuildPositionType.Value;
					return (byPosition != 0) ? byPosition : a.JoinDate.Value.CompareTo(b.JoinDate.Value);
				});
				// The master goes back in at index 0 after the sort, so it heads the list whatever
				// its position value.
				tGuildMember.Insert(0, master);
			}
			int count = tGuildMember.Count;
			for (int i = 0; i < count; i++)
			{
				GameObject rowObj = UnityEngine.Object.Instantiate(guildMemberListItem);
				// The row is parented to the scroll content, then scale and position are reset so
				// that the parent's transform does not distort it.
				rowObj.transform.SetParent(scroll.content);
				rowObj.transform.localScale = Vector3.one;
				rowObj.transform.localPosition = Vector3.zero;
				GuildMemberListItem row = rowObj.GetComponent<GuildMemberListItem>();
				row.Setup(tGuildMember[i], subMastarCount, otherGuild);
				// Every row sends its button presses back to this class's handlers, which open the
				// confirmations.
				row.onAppointmentEvent += ClickAppointmentButton;
				row.onReleaseEvent += ClickReleaseButton;
				row.onMasterChangeEvent += ClickMasterChangeButton;
				row.onExpelEvent += ClickExpelButton;
				row.onDetailEvent += ClickDetailButton;
				listItems.Add(row);
			}
		}

		private void ClickMasterChangeButton(TGuildMember targetMember)
		{
			GameObject popupObj = UnityEngine.Object.Instantiate(confirmPrefab);
			GuildConfirmPopup popupEntity = popupObj.GetComponent<GuildConfirmPopup>();
			// The first argument, true, selects the master-change form of the popup. The
			// appointment and release handlers pass false.
			popupEntity.Setup(true, targetMember, delegate
			{
				GuildMasterChange(popupEntity, targetMember);
			});
		}

		/// <summary>
		/// The count argument is ignored; the API call sends only the member's id and the flag.
		/// </summary>
		private void ClickAppointmentButton(TGuildMember targetMember, int subMastarCount)
		{
			GameObject popupObj = UnityEngine.Object.Instantiate(confirmPrefab);
			GuildConfirmPopup popupEntity = popupObj.GetComponent<GuildConfirmPopup>();
			popupEntity.Setup(false, targetMember, delegate
			{
				GuildUpdateSubMaster(popupEntity, targetMember, true);
			});
		}

		private void ClickReleaseButton(TGuildMember targetMember, int subMastarCount)
		{
			GameObject popupObj = UnityEngine.Object.Instantiate(confirmPrefab);
			GuildConfirmPopup popupEntity = popupObj.GetComponent<GuildConfirmPopup>();
			popupEntity.Setup(false, targetMember, delegate
			{
				GuildUpdateSubMaster(popupEntity, targetMember, false);
			});
		}

		private void ClickExpelButton(TGuildMember targetMember)
		{
			string title = GuildStringConstants.POPUP_EXILE_TITLE;
			string msg = GuildStringConstants.POPUP_EXILE_MSG;
			// Confirming starts the expel call. Cancelling does nothing beyond closing the dialog.
			SingletonMonoBehaviour<DialogControler>.Instance.OpenDialog(title, msg, null, delegate
			{
				GuildExpel(targetMember);
			}, delegate
			{
			});
		}

		private void ClickDetailButton(string publicId)
		{
			GameObject profileObj = UnityEngine.Object.Instantiate(userProfilePrefab);
			profileObj.transform.localScale = Vector3.one;
			profileObj.GetComponent<UserProfilePopup>().Setup(publicId);
		}

		private void ChangeItemView()
		{
			foreach (GuildMemberListItem listItem in listItems)
			{
				listItem.ChangeView();
			}
		}

		/// <summary>
		/// Unlike the sub-master and master paths, there is no popup to close here, since the
		/// shared dialog handles its own closing.
		/// </summary>
		private void GuildExpel(TGuildMember targetMember)
		{
			StartCoroutine(StartGuildExpelApiProc(targetMember));
		}

		private IEnumerator StartGuildExpelApiProc(TGuildMember targetMember)
		{
			ApiRequest<GuildExpelResponse> api = GuildApi.GuildExpel(new GuildExpelRequest
			{
				PublicId = targetMember.TPublicInfo.PublicId
			});
			// The coroutine waits for the request to finish. It then takes one of three branches:
			// connection error, game error, or success.
			yield return api.WaitForDone();
			if (api.IsConnectionError)
			{
				// Retrying starts a new coroutine with the same member. Cancelling sends the
				// player back to the title scene.
				SingletonMonoBehaviour<DialogControler>.Instance.OpenErrorDialog(24, null, delegate
				{
					StartCoroutine(StartGuildExpelApiProc(targetMember));
				}, delegate
				{
					SingletonMonoBehaviour<UIControler>.Instance.ChangeNextSceneTitle();
				});
			}
			else if (api.IsError)
			{
				SingletonMonoBehaviour<UIControler>.Instance.OpenGameError(api);
			}
			else
			{
				EndGuildExpelApiProc(api.response, targetMember);
			}
		}

		private void EndGuildExpelApiProc(GuildExpelResponse res, TGuildMember targetMember)
		{
			// The new member list is written into GuildTop's TGuild right away, so other screens
			// reading it see the change before the dialog closes.
			TGuild tGuild = SingletonMonoBehaviour<GuildTop>.Instance.GetTGuild();
			tGuild.TGuildMembers = res.TGuildMembers;
			SingletonMonoBehaviour<GuildTop>.Instance.SetTGuild(tGuild);
			SingletonMonoBehaviour<DialogControler>.Instance.OpenDialog(GuildStringConstants.POPUP_GUILD_EXPEL_TITLE, GuildStringConstants.POPUP_GUILD_EXPEL_DETAIL_SUCCESS, null, delegate
			{
				// The rebuild runs only if a row for the expelled member still exists. The chat
				// gate check runs in both cases.
				GuildMemberListItem guildMemberListItem = listItems.Find((GuildMemberListItem x) => x.GetPublicId() == targetMember.TPublicInfo.PublicId);
				if (guildMemberListItem != null)
				{
					// Called without otherGuild, so the default false rebuilds the rows as the
					// player's own guild.
					InitList(tGuild.TGuildMembers);
					SetMemberText(tGuild.TGuildMembers.Count, tGuild.Level);
					SingletonMonoBehaviour<GuildHero>.Instance.LoadMyGuildData(tGuild);
					// Refreshes the guild summary panel, found by GameObject name, so it shows the
					// new member data.
					GameObject.Find("GuildBasicData").GetComponent<GuildBasicData>().Setup(tGuild);
				}
				SingletonMonoBehaviour<GuildTop>.Instance.CheckChatGateRetry();
			}, null);
		}

		private void GuildUpdateSubMaster(GuildConfirmPopup popupEntity, TGuildMember targetMember, bool subMasterFlg)
		{
			// The popup is closed before the request starts, so it is gone while the call is
			// pending or retried.
			popupEntity.CloseWindow();
			StartCoroutine(StartGuildUpdateSubMasterApiProc(targetMember, subMasterFlg));
		}

		private IEnumerator StartGuildUpdateSubMasterApiProc(TGuildMember targetMember, bool subMasterFlg)
		{
			ApiRequest<GuildUpdateSubMasterResponse> api = GuildApi.GuildUpdateSubMaster(new GuildUpdateSubMasterRequest
			{
				IsSubMaster = subMasterFlg,
				PublicId = targetMember.TPublicInfo.PublicId
			});
			yield return api.WaitForDone();
			if (api.IsConnectionError)
			{
				SingletonMonoBehaviour<DialogControler>.Instance.OpenErrorDialog(24, null, delegate
				{
					StartCoroutine(StartGuildUpdateSubMasterApiProc(targetMember, subMasterFlg));
				}, delegate
				{
					SingletonMonoBehaviour<UIControler>.Instance.ChangeNextSceneTitle();
				});
			}
			else if (api.IsError)
			{
				SingletonMonoBehaviour<UIControler>.Instance.OpenGameError(api);
			}
			else
			{
				// Passes the flag through so that the success text says whether the member was
				// appointed or released.
				EndGuildUpdateSubMasterApiProc(api.response, subMasterFlg);
			}
		}

		private void EndGuildUpdateSubMasterApiProc(GuildUpdateSubMasterResponse res, bool subMasterFlg)
		{
			TGuild tGuild = SingletonMonoBehaviour<GuildTop>.Instance.GetTGuild();
			tGuild.TGuildMembers = res.TGuildMembers;
			SingletonMonoBehaviour<GuildTop>.Instance.SetTGuild(tGuild);
			string detail = subMasterFlg ? GuildStringConstants.POPUP_GUILD_SUBMASTER_DETAIL_TRUE_SUCCESS : GuildStringConstants.POPUP_GUILD_SUBMASTER_DETAIL_FALSE_SUCCESS;
			SingletonMonoBehaviour<DialogControler>.Instance.OpenDialog(GuildStringConstants.POPUP_GUILD_SUBMASTER_TITLE, detail, null, delegate
			{
				// Only the rows are rebuilt here. The member count is unchanged, so SetMemberText
				// is not called.
				InitList(tGuild.TGuildMembers);
				SingletonMonoBehaviour<GuildTop>.Instance.CheckChatGateRetry();
			}, null);
		}

		private void GuildMasterChange(GuildConfirmPopup popupEntity, TGuildMember targetMember)
		{
			popupEntity.CloseWindow();
			StartCoroutine(StartGuildMasterChangeApiProc(targetMember));
		}

		private IEnumerator StartGuildMasterChangeApiProc(TGuildMember targetMember)
		{
			ApiRequest<GuildMasterChangeResponse> api = GuildApi.GuildMasterChange(new GuildMasterChangeRequest
			{
				PublicId = targetMember.TPublicInfo.PublicId
			});
			yield return api.WaitForDone();
			if (api.IsConnectionError)
			{
				SingletonMonoBehaviour<DialogControler>.Instance.OpenErrorDialog(24, null, delegate
				{
					StartCoroutine(StartGuildMasterChangeApiProc(targetMember));
				}, delegate
				{
					SingletonMonoBehaviour<UIControler>.Instance.ChangeNextSceneTitle();
				});
			}
			else if (api.IsError)
			{
				SingletonMonoBehaviour<UIControler>.Instance.OpenGameError(api);
			}
			else
			{
				EndGuildMasterChangeApiProc();
			}
		}

		private void EndGuildMasterChangeApiProc()
		{
			SingletonMonoBehaviour<DialogControler>.Instance.OpenDialog(GuildStringConstants.POPUP_GUILD_MASTERCHANGE_TITLE, GuildStringConstants.POPUP_GUILD_MASTERCHANGE_DETAIL_SUCCESS, null, delegate
			{
				// Reloads the guild scene and destroys this list, instead of rebuilding rows,
				// since the viewer's own rights change with the master.
				SingletonMonoBehaviour<ChangeNextScene>.Instance.ChangeNext("GuildScene");
				UnityEngine.Object.Destroy(base.gameObject);
			}, null);
		}
	}
}
