/*
 * Chat entry for a guild recruiting post, built on ChatItemBase. Init adjusts the other-player
 * balloon: it hides the join button and moves the guild info when the viewer is joining this
 * guild, and greys the button when join requests exist. It then sets the size and padding fields
 * through UpdateValue and calls the base Init with the chat data.
 */
using Assets.Game.ChatData;
using UnityEngine;

namespace Assets.Game.Guild
{
	public class WantedChatItem : ChatItemBase
	{
		private readonly Vector2 minTextSize = new Vector2(422, 24);
		private readonly Vector2 maxTextSize = new Vector2(422, 0);
		private readonly Vector2 balloonPaddingOwn = new Vector2(30, 130);
		/// <summary>
		/// Vertical padding for another player's post is 175. When isJoinGuild is set, the 130
		/// value is used instead, the same as for the user's own posts.
		/// </summary>
		private readonly Vector2 balloonPaddingOther = new Vector2(30, 175);
		private readonly Vector2 balloonPaddingOtherGuild = new Vector2(30, 130);
		private readonly Vector2 guildInfoPosOther = new Vector2(20, 65);

		private bool isJoinGuild = false;

		public WantedChatItem() { }

		public void Init(ChatData.ChatData chatData, bool isJoinGuild)
		{
			// Stored before UpdateValue runs, because that method picks the padding from this
			// flag.
			this.isJoinGuild = isJoinGuild;

			if (isJoinGuild)
			{
				//参加予定のギルドと同じ場合
				if (otherBalloon.joinButton != null)
				{
					//参加ボタンを非表示
					otherBalloon.joinButton.gameObject.SetActive(false);
				}
				//募集情報の位置を変更
				if (otherBalloon.guildField != null)
				{
					otherBalloon.guildField.GetComponent<RectTransform>().anchoredPosition = guildInfoPosOther;
				}
			}
			//募集中 かつ 自分が申請済みの場合
			if (chatData.tGuild.TPlayerToGuildJoinRequests != null && otherBalloon.joinButton != null)
			{
				ChangeJoinButton();
			}

			// The size and padding fields are assigned before the base Init(chatData) call.
			UpdateValue();
			Init(chatData);
        }

        /// <summary>
        /// Halves the button's alpha, disables it and shows the requested label. It requires
        /// joinButton to be set, which Init checks before calling it.
        /// </summary>
        public void ChangeJoinButton()
        {
			//申請中なら参加ボタンを灰色に変更
			var joinColor = otherBalloon.joinButton.image.color;
			joinColor.a = 0.5f;
			otherBalloon.joinButton.image.color = joinColor;
			otherBalloon.joinButton.interactable = false;
			otherBalloon.joinButtonText.text = GuildStringConstants.JOINED_BUTTON_MSG;
		}

		/// <summary>
		/// Same greying as ChangeJoinButton, but with the join-over label. Callers must make sure
		/// joinButton exists.
		/// </summary>
		public void ChangeJoinOverButton()
		{
			//解散済みなら参加ボタンを灰色に変更し、テキスト変更
			var joinColor = otherBalloon.joinButton.image.color;
			joinColor.a = 0.5f;
			otherBalloon.joinButton.image.color = joinColor;
			otherBalloon.joinButton.interactable = false;
			otherBalloon.joinButtonText.text = GuildStringConstants.JOIN_OVER_BUTTON_MSG;
		}

		protected override void UpdateValue()
		{
			// The maximum text size has a height of 0, while the width stays fixed at 422 for both
			// the minimum and the maximum.
			MIN_TEXT_SIZE = minTextSize;
			MAX_TEXT_SIZE = maxTextSize;
			BALLOON_PADDING_OWN = balloonPaddingOwn;

			if (isJoinGuild)
			{
				BALLOON_PADDING_OTHER = balloonPaddingOtherGuild;
			}
			else
			{
				BALLOON_PADDING_OTHER = balloonPaddingOther;
			}
		}
	}
}
