// Stand-in for Unity's UnityEngine.UI (uGUI) and Canvas/CanvasGroup: components that hold their values and raise their events; nothing is drawn.
using System;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine
{
    public enum TextAnchor { UpperLeft, UpperCenter, UpperRight, MiddleLeft, MiddleCenter, MiddleRight, LowerLeft, LowerCenter, LowerRight }
    public enum RenderMode { ScreenSpaceOverlay, ScreenSpaceCamera, WorldSpace }

    [RequireComponent(typeof(RectTransform))]
    public partial class Canvas : Behaviour
    {
        public int sortingOrder { get; set; }
        public bool overrideSorting { get; set; }
        public RenderMode renderMode { get; set; }
        public Camera worldCamera { get; set; }
        public float scaleFactor { get; set; } = 1f;
        public string sortingLayerName { get; set; } = "Default";
    }

    public partial class CanvasGroup : Behaviour
    {
        public float alpha { get; set; } = 1f;
        public bool interactable { get; set; } = true;
        public bool blocksRaycasts { get; set; } = true;
        public bool ignoreParentGroups { get; set; }
    }
}

namespace UnityEngine.UI
{
    [RequireComponent(typeof(RectTransform))]
    public abstract partial class Graphic : UIBehaviour
    {
        public virtual Color color { get; set; } = Color.white;
        public virtual Material material { get; set; }
        public bool raycastTarget { get; set; } = true;
        public RectTransform rectTransform => transform as RectTransform;
        public void SetAllDirty() { }
        public void SetNativeSize() { }
        public void CrossFadeAlpha(float alpha, float duration, bool ignoreTimeScale) => color = new Color(color.r, color.g, color.b, alpha);
    }
    public abstract partial class MaskableGraphic : Graphic { public bool maskable { get; set; } = true; }

    public partial class Text : MaskableGraphic
    {
        public virtual string text { get; set; } = "";
        public Font font { get; set; }
        public int fontSize { get; set; } = 14;
        public FontStyle fontStyle { get; set; }
        public TextAnchor alignment { get; set; }
        public bool supportRichText { get; set; } = true;
        public bool resizeTextForBestFit { get; set; }
        public float lineSpacing { get; set; } = 1f;
        public float preferredWidth => (text ?? "").Length * fontSize * 0.6f;
        public float preferredHeight => fontSize * 1.2f * (1 + (text ?? "").Split('\n').Length - 1);
    }

    public partial class Image : MaskableGraphic
    {
        public enum Type { Simple, Sliced, Tiled, Filled }
        public enum FillMethod { Horizontal, Vertical, Radial90, Radial180, Radial360 }
        public Sprite sprite { get; set; }
        public Sprite overrideSprite { get => overrideValue ?? sprite; set => overrideValue = value; }
        Sprite overrideValue;
        public Type type { get; set; }
        public FillMethod fillMethod { get; set; }
        public float fillAmount { get => fill; set => fill = Mathf.Clamp01(value); }
        float fill = 1f;
        public bool preserveAspect { get; set; }
        public bool fillClockwise { get; set; } = true;
    }

    public partial class RawImage : MaskableGraphic
    {
        public Texture texture { get; set; }
        public Rect uvRect { get; set; } = new Rect(0, 0, 1, 1);
    }

    public partial class Selectable : UIBehaviour
    {
        Graphic target;
        public bool interactable { get; set; } = true;
        /// <summary>The graphic on this object (an Image is added when there is none, as a button's scene data would have).</summary>
        public Graphic targetGraphic { get => target ??= GetComponent<Graphic>() ?? gameObject.AddComponent<Image>(); set => target = value; }
        public Image image { get => targetGraphic as Image; set => target = value; }
        public bool IsInteractable() => interactable;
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
        public ToggleGroup group { get; set; }
        public bool isOn { get => on; set { if (on == value) return; on = value; onValueChanged.Invoke(value); } }
        public virtual void OnPointerClick(PointerEventData eventData) { if (isActiveAndEnabled && interactable) isOn = !isOn; }
    }
    public partial class ToggleGroup : UIBehaviour { public bool allowSwitchOff { get; set; } }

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

    public partial class Scrollbar : Selectable
    {
        [Serializable] public partial class ScrollEvent : UnityEvent<float> { }
        public ScrollEvent onValueChanged { get; set; } = new ScrollEvent();
        public float value { get; set; }
        public float size { get; set; } = 1f;
    }

    public partial class InputField : Selectable
    {
        public delegate char OnValidateInput(string text, int charIndex, char addedChar);
        public enum ContentType { Standard, Autocorrected, IntegerNumber, DecimalNumber, Alphanumeric, Name, EmailAddress, Password, Pin, Custom }
        public enum LineType { SingleLine, MultiLineSubmit, MultiLineNewline }
        [Serializable] public partial class OnChangeEvent : UnityEvent<string> { }
        [Serializable] public partial class SubmitEvent : UnityEvent<string> { }
        string value = "";
        public OnChangeEvent onValueChanged { get; set; } = new OnChangeEvent();
        public SubmitEvent onEndEdit { get; set; } = new SubmitEvent();
        public OnValidateInput onValidateInput { get; set; }
        public int characterLimit { get; set; }
        public ContentType contentType { get; set; }
        public LineType lineType { get; set; }
        public Text textComponent { get; set; }
        public Graphic placeholder { get; set; }
        public bool isFocused => false;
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
        public void ActivateInputField() { }
        public void DeactivateInputField() => onEndEdit.Invoke(value);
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
        public Vector2 normalizedPosition { get; set; }
        public float horizontalNormalizedPosition { get => normalizedPosition.x; set => normalizedPosition = new Vector2(value, normalizedPosition.y); }
        public float verticalNormalizedPosition { get => normalizedPosition.y; set => normalizedPosition = new Vector2(normalizedPosition.x, value); }
        public ScrollRectEvent onValueChanged { get; set; } = new ScrollRectEvent();
        public void StopMovement() => velocity = Vector2.zero;
    }

    public partial class Mask : UIBehaviour { public bool showMaskGraphic { get; set; } = true; }
    public partial class RectMask2D : UIBehaviour { }
    public partial class Shadow : UIBehaviour { public Color effectColor { get; set; } = Color.black; }
    public partial class Outline : Shadow { }
    public partial class LayoutElement : UIBehaviour { public float preferredWidth { get; set; } = -1; public float preferredHeight { get; set; } = -1; public bool ignoreLayout { get; set; } }
    public abstract partial class LayoutGroup : UIBehaviour { public RectOffset padding { get; set; } = new RectOffset(); }
    public abstract partial class HorizontalOrVerticalLayoutGroup : LayoutGroup { public float spacing { get; set; } }
    public partial class HorizontalLayoutGroup : HorizontalOrVerticalLayoutGroup { }
    public partial class VerticalLayoutGroup : HorizontalOrVerticalLayoutGroup { }
    public partial class GridLayoutGroup : LayoutGroup { public Vector2 cellSize { get; set; } = new Vector2(100, 100); public Vector2 spacing { get; set; } }
    public partial class ContentSizeFitter : UIBehaviour { }
    public partial class CanvasScaler : UIBehaviour { }
    public partial class GraphicRaycaster : UIBehaviour { }
    public static partial class LayoutRebuilder { public static void ForceRebuildLayoutImmediate(RectTransform layoutRoot) { } }
}

namespace UnityEngine
{
    public partial class RectOffset { public int left, right, top, bottom; }
    public enum FontStyle { Normal, Bold, Italic, BoldAndItalic }
}
