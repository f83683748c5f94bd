// Stand-in for Unity's UnityEngine.UI (uGUI) and Canvas/CanvasGroup: components that hold their values and raise their events; nothing is drawn.
using System;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine
{
    public enum TextAnchor { UpperLeft, UpperCenter, UpperRight, MiddleLeft, MiddleCenter, MiddleRight, LowerLeft, LowerCenter, LowerRight }

    [RequireComponent(typeof(RectTransform))]
    public partial class Canvas : Behaviour
    {
        public int sortingOrder { get; set; }
        public string sortingLayerName { get; set; } = "Default";
    }

    public partial class CanvasGroup : Behaviour
    {
        public float alpha { get; set; } = 1f;
        public bool interactable { get; set; } = true;
        public bool blocksRaycasts { get; set; } = true;
    }
}

namespace UnityEngine.UI
{
    [RequireComponent(typeof(RectTransform))]
    public abstract partial class Graphic : UIBehaviour
    {
        public virtual Color color { get; set; } = Color.white;
        public virtual Material material { get; set; }
        public RectTransform rectTransform => transform as RectTransform;
    }
    public abstract partial class MaskableGraphic : Graphic { }

    public partial class Text : MaskableGraphic
    {
        public virtual string text { get; set; } = "";
        public Font font { get; set; }
        public int fontSize { get; set; } = 14;
        public TextAnchor alignment { get; set; }
        /// <summary>
        /// Unity measures this with the font's text generator. Here it is a fixed estimate of 1.2 ×
        /// fontSize per line: fontSize 14 with two lines gives 33.6.
        /// </summary>
        public float preferredHeight => fontSize * 1.2f * (1 + (text ?? "").Split('\n').Length - 1);
    }

    public partial class Image : MaskableGraphic
    {
        public enum Type { Simple, Sliced, Tiled, Filled }
        public Sprite sprite { get; set; }
        public Type type { get; set; }
        public float fillAmount { get => fill; set => fill = Mathf.Clamp01(value); }
        float fill = 1f;
    }

    public partial class Selectable : UIBehaviour
    {
        Graphic target;
        public bool interactable { get; set; } = true;
        /// <summary>The graphic on this object (an Image is added when there is none, as a button's scene data would have).</summary>
        public Graphic targetGraphic { get => target ??= GetComponent<Graphic>() ?? gameObject.AddComponent<Image>(); set => target = value; }
        public Image image { get => targetGraphic as Image; set => target = value; }
        /// <summary>
        /// This body is empty; in Unity, Select makes this the EventSystem's selected object.
        /// </summary>
        public virtual void Select() { }
    }

    public partial class Button : Selectable, IPointerClickHandler
    {
        [Serializable] public partial class ButtonClickedEvent : UnityEvent { }
        public ButtonClickedEvent onClick { get; set; } = new ButtonClickedEvent();
        /// <summary>A click: raises onClick when the button is active and interactable.</summary>
        public virtual void OnPointerClick(PointerEventData eventData) { if (isActiveAndEnabled && interactable) onClick.Invoke(); }
    }

    public partial class Toggle : Selectable, IPointerClickHandler
    {
        [Serializable] public partial class ToggleEvent : UnityEvent<bool> { }
        bool on;
        public ToggleEvent onValueChanged { get; set; } = new ToggleEvent();
        /// <summary>
        /// The group is only stored. In Unity, switching on a Toggle in a ToggleGroup turns its
        /// siblings off, which does not happen here.
        /// </summary>
        public ToggleGroup group { get; set; }
        public bool isOn { get => on; set { if (on == value) return; on = value; onValueChanged.Invoke(value); } }
        /// <summary>
        /// The pointer data is ignored here. Unity's Toggle and Button react only to the left
        /// button and also respect CanvasGroup interactability.
        /// </summary>
        public virtual void OnPointerClick(PointerEventData eventData) { if (isActiveAndEnabled && interactable) isOn = !isOn; }
    }
    public partial class ToggleGroup : UIBehaviour { }

    public partial class Slider : Selectable
    {
        [Serializable] public partial class SliderEvent : UnityEvent<float> { }
        float v;
        public SliderEvent onValueChanged { get; set; } = new SliderEvent();
        public float minValue { get; set; }
        public float maxValue { get; set; } = 1f;
        public bool wholeNumbers { get; set; }
        public float value
        {
            get => v;
            set
            {
                var n = Mathf.Clamp(wholeNumbers ? Mathf.Round(value) : value, minValue, maxValue);
                if (n == v) return;
                v = n; onValueChanged.Invoke(n);
            }
        }
        public float normalizedValue { get => maxValue == minValue ? 0 : (value - minValue) / (maxValue - minValue); set => this.value = minValue + (maxValue - minValue) * value; }
    }

    public partial class InputField : Selectable
    {
        public delegate char OnValidateInput(string text, int charIndex, char addedChar);
        public enum ContentType { Standard, Autocorrected, IntegerNumber, DecimalNumber, Alphanumeric, Name, EmailAddress, Password, Pin, Custom }
        [Serializable] public partial class OnChangeEvent : UnityEvent<string> { }
        string value = "";
        public OnChangeEvent onValueChanged { get; set; } = new OnChangeEvent();
        public OnValidateInput onValidateInput { get; set; }
        public int characterLimit { get; set; }
        public Text textComponent { get; set; }
        public string text
        {
            get => value;
            set
            {
                var n = value ?? "";
                if (characterLimit > 0 && n.Length > characterLimit) n = n.Substring(0, characterLimit);
                if (n == this.value) return;
                this.value = n;
                if (textComponent != null) textComponent.text = n;
                onValueChanged.Invoke(n);
            }
        }
        /// <summary>Typing: each character passes onValidateInput ('\0' drops it) and the limit, then onValueChanged is raised.</summary>
        public void Append(string input)
        {
            var t = value;
            foreach (var ch in input)
            {
                if (characterLimit > 0 && t.Length >= characterLimit) break;
                var c = onValidateInput != null ? onValidateInput(t, t.Length, ch) : ch;
                if (c != '\0') t += c;
            }
            text = t;
        }
    }

    public partial class ScrollRect : UIBehaviour
    {
        [Serializable] public partial class ScrollRectEvent : UnityEvent<Vector2> { }
        RectTransform contentValue;
        /// <summary>The scrolled content (a child "Content" is created when the scene gave none).</summary>
        public RectTransform content
        {
            get
            {
                if (contentValue == null) { var g = new GameObject("Content", typeof(RectTransform)); g.transform.SetParent(transform, false); contentValue = (RectTransform)g.transform; }
                return contentValue;
            }
            set => contentValue = value;
        }
        public RectTransform viewport { get; set; }
        public bool horizontal { get; set; } = true;
        public bool vertical { get; set; } = true;
        public Vector2 velocity { get; set; }
        public ScrollRectEvent onValueChanged { get; set; } = new ScrollRectEvent();
    }

    public partial class Mask : UIBehaviour { }
}
