/*
 * Shows one guild member as a row and turns its button presses into events for the owning list.
 * Setup fills in the name, position, level, comment, last-access text, coins and hero icon, then
 * decides which officer buttons to show. That choice compares the viewer's own entry in GuildTop's
 * TGuild with this row's member. Each Click handler raises its public delegate field only when a
 * subscriber is attached. ChangeView cycles the visible panel.
 */
using Assets.API.User;
using Assets.UI.Button;
using Assets.UI.Dialog;
using Assets.UI.Icon;
using Assets.UI.MoveScene;
using Realize.Api.Models.Enums;
using Realize.Net.Master;
using Realize.Net.Model;
using Realize.UI.MainMenu.PlayerStatus;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.Game.Guild
{
	public class GuildMemberListItem : MonoBehaviour
	{
		/// <summary>
		/// Raised with the stored member and the sub-master count taken when the row was set up.
		/// </summary>
		public delegate void OnAppointmentEvent(TGuildMember targetMember, int subMastarCount);

		public delegate void OnReleaseEvent(TGuildMember targetMember, int subMastarCount);

		public delegate void OnMasterChangeEvent(TGuildMember targetMember);

		public delegate void OnExileEvent(TGuildMember targetMember);

		public delegate void OnDetailEvent(string targetPublicId);

		[SerializeField]
		private UIButton mainButton;

		[SerializeField]
		private GameObject memberGroup;

		[SerializeField]
		private GameObject commentGroup;

		[SerializeField]
		private GameObject coinGroup;

		[SerializeField]
		private UIButton masterChangeButton;

		[SerializeField]
		private UIButton appointmentButton;

		[SerializeField]
		private UIButton releaseButton;

		[SerializeField]
		private UIButton expelButton;

		[SerializeField]
		private UIButton detailButton;

		[SerializeField]
		private GameObject buttonGroup;

		[SerializeField]
		private Text memberName;

		[SerializeField]
		private Text memberRank;

		[SerializeField]
		private Text loginTime;

		[SerializeField]
		private Text memberLevel;

		[SerializeField]
		private Image heroIcon;

		[SerializeField]
		private Text comment;

		[SerializeField]
		private GuildCoinGroup guildCoinGroup;

		[SerializeField]
		private GameObject confirmPrefab;

		[SerializeField]
		private GameObject loadingObj;

		private const int HEIGHT_OPEN = 220;

		private const int HEIGHT_CLOSE = 170;

		public OnAppointmentEvent onAppointmentEvent;

		public OnReleaseEvent onReleaseEvent;

		public OnMasterChangeEvent onMasterChangeEvent;

		public OnExileEvent onExpelEvent;

		public OnDetailEvent onDetailEvent;

		private TGuildMember tGuildMember;

		private int subMastarCount;

		public void Setup(TGuildMember tGuildMember, int subMastarCount, bool otherGuild)
		{
			this.tGuildMember = tGuildMember;
			this.subMastarCount = subMastarCount;
			UIButtonController buttonCtrl = SingletonMonoBehaviour<UIButtonController>.Instance;
			// The main row button and the detail button both raise the detail event.
			buttonCtrl.SetupButton(mainButton, ClickDetailButton);
			buttonCtrl.SetupButton(masterChangeButton, ClickMasterChangeButton);
			buttonCtrl.SetupButton(appointmentButton, ClickAppointmentButton);
			buttonCtrl.SetupButton(releaseButton, ClickReleaseButton);
			buttonCtrl.SetupButton(expelButton, ClickExpelButton);
			buttonCtrl.SetupButton(detailButton, ClickDetailButton);
			UpdateButtonActive();
			TPublicInfo tPublicInfo = tGuildMember.TPublicInfo;
			// The icon stays hidden and the loading marker stays shown until the icon load's
			// callback runs.
			heroIcon.enabled = false;
			loadingObj.SetActive(true);
			SingletonMonoBehaviour<UIIconController>.Instance.UpdateIcon(heroIcon, tGuildMember.TPublicInfo.TPublicArenaInfo.MHeroId.Value, delegate
			{
				// Both checks cover rows that were destroyed before the icon finished loading;
				// Unity's == null is true for destroyed objects.
				if (heroIcon != null)
				{
					heroIcon.enabled = true;
				}
				if (loadingObj != null)
				{
					loadingObj.SetActive(false);
				}
			});
			memberName.text = tPublicInfo.Name;
			memberRank.text = GetPositionTypeText(tGuildMember.GuildPositionType);
			memberLevel.text = tPublicInfo.Level.Value.ToString();
			comment.text = tPublicInfo.Comment;
			loginTime.text = DiffTimeText(tPublicInfo.LastAccessDateTime.Value);
			guildCoinGroup.SetGuildCoinsData(tGuildMember.TGuildMemberInvestments);
			// A foreign guild's row starts on the comment panel; the player's own guild starts on
			// the coin panel.
			if (otherGuild)
			{
				commentGroup.SetActive(true);
				memberGroup.SetActive(false);
				coinGroup.SetActive(false);
			}
			else
			{
				commentGroup.SetActive(false);
				memberGroup.SetActive(false);
				coinGroup.SetActive(true);
			}
		}

		private void ClickMasterChangeButton()
		{
			if (onMasterChangeEvent != null)
			{
				onMasterChangeEvent(tGuildMember);
			}
		}

		private void ClickAppointmentButton()
		{
			if (onAppointmentEvent != null)
			{
				onAppointmentEvent(tGuildMember, subMastarCount);
			}
		}

		private void ClickReleaseButton()
		{
			if (onReleaseEvent != null)
			{
				onReleaseEvent(tGuildMember, subMastarCount);
			}
		}

		private void ClickExpelButton()
		{
			if (onExpelEvent != null)
			{
				onExpelEvent(tGuildMember);
			}
		}

		private void ClickDetailButton()
		{
			if (onDetailEvent != null)
			{
				onDetailEvent(tGuildMember.TPublicInfo.PublicId);
			}
		}

		/// <summary>
		/// Cycles the panels coins, then comment, then member, then coins. When none of the three
		/// is active, it falls through to show coins.
		/// </summary>
		public void ChangeView()
		{
			if (coinGroup.activeSelf)
			{
				coinGroup.SetActive(false);
				commentGroup.SetActive(true);
				return;
			}
			if (commentGroup.activeSelf)
			{
				commentGroup.SetActive(false);
				memberGroup.SetActive(true);
				return;
			}
			memberGroup.SetActive(false);
			coinGroup.SetActive(true);
		}

		/// <summary>
		/// Maps the position value to its display label. Any value not in the three cases gets the
		/// error label. A null value throws at .Value.
		/// </summary>
		private string GetPositionTypeText(int? tGuildPotisionType)
		{
			switch (tGuildPotisionType.Value)
			{
			case (int)GuildPositionType.None:
				return "メンバー";
			case (int)GuildPositionType.SubMaster:
				return "サブマスター";
			case (int)GuildPositionType.Master:
				return "マスター";
			default:
				return "エラー";
			}
		}

		/// <summary>
		/// The viewer is found by their public id in GuildTop's current guild. No officer buttons
		/// are shown when any of these hold: the viewer has no guild, the row is from another
		/// guild, the viewer is a plain member, the row is the viewer, or the row is the master.
		/// </summary>
		private void UpdateButtonActive()
		{
			string publicId = SingletonMonoBehaviour<ApiUser>.Instance.GetPublicId();
			TGuild tGuild = SingletonMonoBehaviour<GuildTop>.Instance.GetTGuild();
			TGuildMember tGuildMember = null;
			if (tGuild != null)
			{
				tGuildMember = tGuild.TGuildMembers.Find((TGuildMember x) => x.TPublicInfo.PublicId == publicId);
			}
			if (tGuild == null || tGuild.Id.Value != this.tGuildMember.TGuildId.Value || tGuildMember.GuildPositionType == (int)GuildPositionType.None || SingletonMonoBehaviour<ApiUser>.Instance.GetPublicId() == this.tGuildMember.TPublicInfo.PublicId || this.tGuildMember.GuildPositionType == (int)GuildPositionType.Master)
			{
				masterChangeButton.gameObject.SetActive(false);
				appointmentButton.gameObject.SetActive(false);
				expelButton.gameObject.SetActive(false);
				releaseButton.gameObject.SetActive(false);
			}
			else if (tGuildMember.GuildPositionType == (int)GuildPositionType.SubMaster)
			{
				appointmentButton.gameObject.SetActive(false);
				masterChangeButton.gameObject.SetActive(false);
				releaseButton.gameObject.SetActive(false);
				expelButton.gameObject.SetActive(false);
			}
			else if (this.tGuildMember.GuildPositionType == (int)GuildPositionType.SubMaster)
			{
				appointmentButton.gameObject.SetActive(false);
				expelButton.gameObject.SetActive(true);
				masterChangeButton.gameObject.SetActive(true);
				releaseButton.gameObject.SetActive(true);
			}
			else
			{
				masterChangeButton.gameObject.SetActive(false);
				releaseButton.gameObject.SetActive(false);
				// Only plain members can be expelled or appointed, and appointment also depends on
				// the sub-master cap.
				if (this.tGuildMember.GuildPositionType == (int)GuildPositionType.None)
				{
					CheckSubMastarMaxNum(subMastarCount);
					expelButton.gameObject.SetActive(true);
				}
				else
				{
					expelButton.gameObject.SetActive(false);
				}
			}
		}

		/// <summary>
		/// The cap is the Param of the game parameter GuildSubMasterNum (type 73). With Param 3, a count of 3
		/// deputies hides the button and a count of 2 shows it. The count is the one taken when the
		/// list was built.
		/// </summary>
		private void CheckSubMastarMaxNum(int subMastarCount)
		{
			List<MGameParameters> list = SingletonMonoBehaviour<MasterDataCache>.Instance.Get<MGameParameters>();
			MGameParameters mGameParameters = list.Find((MGameParameters x) => x.GameParameterType == (int)GameParameterType.GuildSubMasterNum);
			if (subMastarCount >= mGameParameters.Param)
			{
				appointmentButton.gameObject.SetActive(false);
			}
			else
			{
				appointmentButton.gameObject.SetActive(true);
			}
		}

		/// <summary>
		/// Days are checked first, then hours, then minutes, so 1 day 5 hours shows as one day ago.
		/// The time is measured from the local DateTime.Now.
		/// </summary>
		private string DiffTimeText(DateTime oldDateTime)
		{
			TimeSpan timeSpan = DateTime.Now.Subtract(oldDateTime);
			if (timeSpan.Days >= 1)
			{
				return timeSpan.Days + "日前";
			}
			if (timeSpan.Hours >= 1)
			{
				return timeSpan.Hours + "時間前";
			}
			if (timeSpan.Minutes > 10)
			{
				// Rounds to the nearest ten. For 26 minutes, 2.6 rounds to 3, giving 30; for 14
				// minutes, 1.4 rounds to 1, giving 10.
				int minutes = Mathf.RoundToInt((float)timeSpan.Minutes / 10f) * 10;
				return minutes + "分前";
			}
			// Ten minutes or less since last access is shown as logged in.
			return "ログイン中";
		}

		/// <summary>
		/// The list matches this id against an expelled member to decide whether to rebuild.
		/// </summary>
		public string GetPublicId()
		{
			return tGuildMember.TPublicInfo.PublicId;
		}
	}
}
