/*
 * Keeps each live UIButton by Id so buttons can be enabled by number, wraps callbacks for them,
 * and holds the lock flag every button's Invoke checks first.
 */
using System;
using System.Collections.Generic;

namespace Assets.UI.Button
{
    /// <summary>
    /// Binds callbacks to UIButtons, enables them by id, and locks every button at once.
    /// </summary>
    public class UIButtonController : SingletonMonoBehaviour<UIButtonController>
    {
        readonly Dictionary<int, UIButton> buttons = new Dictionary<int, UIButton>();

        /// <summary>While true no button reacts.</summary>
        public bool SetLockedButton { get; set; }

        public void Register(UIButton button)
        {
            // Indexer assignment, so a repeated Id replaces the entry instead of throwing.
            buttons[button.Id] = button;
        }

        public void Unregister(UIButton button)
        {
            buttons.Remove(button.Id);
        }

        public void SetupButton(UIButton button, object arg, Action<object> cb, eButtonType type = eButtonType.OnClick)
        {
            button.SetCallback(type, arg, cb);
        }

        public void SetupButton(UIButton button, Action cb, eButtonType type = eButtonType.OnClick)
        {
            // The wrapper drops the argument; passing null also clears the argument the button's
            // other types receive.
            button.SetCallback(type, null, cb == null ? null : (Action<object>)(_ => cb()));
        }

        public void SetButtonEnableToId(int id, bool enable)
        {
            UIButton button;
            if (buttons.TryGetValue(id, out button)) button.enabled = enable;
        }
    }
}
