using Assets.API.User;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.Game.ChatData
{
    /// <summary>
    /// A chat entry: the player's own balloon or another's, sized to its text. Subclasses set the sizes in
    /// UpdateValue.
    /// </summary>
    public abstract class ChatItemBase : MonoBehaviour
    {
        /// <summary>One side's balloon and its parts.</summary>
        public class Balloon : MonoBehaviour
        {
            public RectTransform balloon;
            public Text nameText;
            public Text messageText;
            public Text timeText;
            public Button joinButton;
            public Text joinButtonText;
            public GameObject guildField;
        }

        public Balloon ownBalloon;
        public Balloon otherBalloon;

        /// <summary>The text box is MAX_TEXT_SIZE.x wide and at least MIN_TEXT_SIZE.y high (at most MAX_TEXT_SIZE.y, 0 = no limit).</summary>
        protected Vector2 MIN_TEXT_SIZE;
        protected Vector2 MAX_TEXT_SIZE;
        protected Vector2 BALLOON_PADDING_OWN;
        protected Vector2 BALLOON_PADDING_OTHER;

        protected virtual void UpdateValue() { }

        public void Init(ChatData chatData)
        {
            UpdateValue();
            bool own = chatData.publicId != null && chatData.publicId == SingletonMonoBehaviour<ApiUser>.Instance.GetPublicId();
            ownBalloon.gameObject.SetActive(own);
            otherBalloon.gameObject.SetActive(!own);
            var b = own ? ownBalloon : otherBalloon;
            b.nameText.text = chatData.name;
            b.messageText.text = chatData.text;
            b.timeText.text = chatData.datetime.ToString("MM/dd HH:mm");
            float height = Mathf.Max(MIN_TEXT_SIZE.y, b.messageText.preferredHeight);
            if (MAX_TEXT_SIZE.y > 0) height = Mathf.Min(height, MAX_TEXT_SIZE.y);
            var size = new Vector2(MAX_TEXT_SIZE.x, height);
            b.messageText.rectTransform.sizeDelta = size;
            b.balloon.sizeDelta = size + (own ? BALLOON_PADDING_OWN : BALLOON_PADDING_OTHER);
        }
    }
}
