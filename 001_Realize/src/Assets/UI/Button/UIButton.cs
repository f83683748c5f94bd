/*
 * Turns pointer events into per-type callbacks: pointer down, up and click each call their own
 * slot, and Update counts how long a press is held to fire the long-push slot. Each button takes a
 * new Id in Awake and registers with UIButtonController, whose lock, with the component's enabled
 * flag, gates every callback in Invoke.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace Assets.UI.Button
{
    /// <summary>
    /// A button with one callback and argument per eButtonType; a disabled (enabled = false) or locked button ignores touches.
    /// </summary>
    [RequireComponent(typeof(Image))]
    public class UIButton : MonoBehaviour, IPointerClickHandler, IPointerDownHandler, IPointerUpHandler
    {
        const float LongPushTime = 1f;
        static int lastId;

        /// <summary>
        /// Looked up on each access; RequireComponent keeps an Image on the object.
        /// </summary>
        public Image image { get { return GetComponent<Image>(); } }

        /// <summary>
        /// One null slot per eButtonType below Max, so any such type indexes in range.
        /// </summary>
        readonly List<Action<object>> callbacks = new List<Action<object>>(new Action<object>[(int)eButtonType.Max]);
        object argument;
        float pushTime = -1f;

        public int Id { get; private set; }

        public Action<object> OnClickCB
        {
            get { return callbacks[(int)eButtonType.OnClick]; }
            set { callbacks[(int)eButtonType.OnClick] = value; }
        }

        public List<Action<object>> GetCallbackList { get { return new List<Action<object>>(callbacks); } }
        public object GetArgument { get { return argument; } }

        protected virtual void Awake()
        {
            Id = ++lastId;
            SingletonMonoBehaviour<UIButtonController>.Instance.Register(this);
        }

        protected virtual void OnDestroy()
        {
            // Skips unregistering when no controller instance exists.
            if (SingletonMonoBehaviour<UIButtonController>.ExistsInstance()) UIButtonController.Instance.Unregister(this);
        }

        public void SetCallback(eButtonType type, object arg, Action<object> cb)
        {
            // One argument serves every type, so setting any type's callback replaces the argument
            // the others receive.
            argument = arg;
            callbacks[(int)type] = cb;
        }

        void Invoke(eButtonType type)
        {
            if (!enabled || UIButtonController.Instance.SetLockedButton) return;
            var cb = callbacks[(int)type];
            if (cb != null) cb(argument);
        }

        public void OnPointerClick(PointerEventData eventData)
        {
            Invoke(eButtonType.OnClick);
        }

        public void OnPointerDown(PointerEventData eventData)
        {
            // 0 starts the hold count in Update; -1 means no press is being timed.
            pushTime = 0f;
            Invoke(eButtonType.OnPush);
        }

        public void OnPointerUp(PointerEventData eventData)
        {
            pushTime = -1f;
            Invoke(eButtonType.OnRelese);
        }

        void Update()
        {
            if (pushTime < 0f) return;
            pushTime += Time.deltaTime;
            // Fires once per press.
            if (pushTime >= LongPushTime)
            {
                // With the count stopped, the later pointer up still fires OnRelese but no second
                // long push comes.
                pushTime = -1f;
                Invoke(eButtonType.OnLongPush);
            }
        }
    }
}
