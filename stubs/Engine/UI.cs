// Stands in for the engine's UI system (UnityEngine.UI, UnityEngine.EventSystems, UnityEngine.Events):
// plain data holders; a Button click is its onClick.Invoke().
using System;
using System.Collections.Generic;

namespace UnityEngine.Events
{
    public delegate void UnityAction();
    public delegate void UnityAction<T0>(T0 arg0);

    public abstract class UnityEventBase
    {
        protected readonly List<Delegate> calls = new List<Delegate>();
        public void RemoveAllListeners() => calls.Clear();
        protected void Each(Action<Delegate> call)
        {
            foreach (var d in calls.ToArray())
                try { call(d); } catch (Exception e) { Engine.Report("event listener", e); }
        }
    }
    public class UnityEvent : UnityEventBase
    {
        public void AddListener(UnityAction call) => calls.Add(call);
        public void Invoke() => Each(d => ((UnityAction)d)());
    }
    public class UnityEvent<T0> : UnityEventBase
    {
        public void AddListener(UnityAction<T0> call) => calls.Add(call);
        public void Invoke(T0 arg0) => Each(d => ((UnityAction<T0>)d)(arg0));
    }
}

namespace UnityEngine.EventSystems
{
    public class UIBehaviour : MonoBehaviour
    {
        public virtual bool IsActive() => isActiveAndEnabled;
    }
    public class EventSystem : UIBehaviour
    {
        static EventSystem current_;
        /// <summary>One event system, kept out of the scene.</summary>
        public static EventSystem current => current_ ??= new GameObject("EventSystem", false) { asset = true }.AddComponent<EventSystem>();
        public GameObject currentSelectedGameObject { get; set; }
        public int pixelDragThreshold { get; set; } = 10;
    }
}

namespace UnityEngine.UI
{
    using UnityEngine.Events;
    using UnityEngine.EventSystems;

    public class Graphic : UIBehaviour
    {
        public virtual Color color { get; set; } = Color.white;
        public RectTransform rectTransform => (RectTransform)transform;
        /// <summary>The alpha a CrossFadeAlpha last asked for (the renderer's, not the color's).</summary>
        public float crossFadeAlpha { get; private set; } = 1;
        /// <summary>
        /// The alpha is set at once, and the duration and the timescale flag are ignored, whereas
        /// Unity fades the renderer's alpha over the given duration.
        /// </summary>
        public void CrossFadeAlpha(float alpha, float duration, bool ignoreTimeScale) => crossFadeAlpha = alpha;
        public virtual void SetNativeSize() { }
    }
    public class MaskableGraphic : Graphic { }

    public class Text : MaskableGraphic
    {
        public virtual string text { get; set; } = "";
        public int fontSize { get; set; } = 14;
        public TextAnchor alignment { get; set; }
        public bool resizeTextForBestFit { get; set; }
        /// <summary>An estimate: half the font size per character.</summary>
        public float preferredWidth => (text ?? "").Length * fontSize * 0.5f;
    }
    public class Image : MaskableGraphic
    {
        public Sprite sprite { get; set; }
        public Sprite overrideSprite { get => over ?? sprite; set => over = value; }
        Sprite over;
        public float fillAmount { get; set; } = 1;
        public override void SetNativeSize()
        {
            if (sprite is not null) rectTransform.sizeDelta = new Vector2(sprite.rect.width, sprite.rect.height);
        }
    }
    public class RawImage : MaskableGraphic
    {
        public Texture texture { get; set; }
        public Rect uvRect { get; set; } = new Rect(0, 0, 1, 1);
    }

    public struct ColorBlock
    {
        public Color normalColor, highlightedColor, pressedColor, disabledColor;
    }
    public class Selectable : UIBehaviour
    {
        public bool interactable { get; set; } = true;
        public ColorBlock colors { get; set; } = new ColorBlock { normalColor = Color.white, highlightedColor = Color.white, pressedColor = Color.white, disabledColor = Color.gray };
        /// <summary>The Image on the same object (added if missing), as a scene's target graphic.</summary>
        public Image image { get => img ??= GetComponent<Image>() ?? gameObject.AddComponent<Image>(); set => img = value; }
        Image img;
        public virtual void Select() { if (EventSystem.current is not null) EventSystem.current.currentSelectedGameObject = gameObject; }
    }
    public class Button : Selectable
    {
        public class ButtonClickedEvent : UnityEvent { }
        public ButtonClickedEvent onClick { get; set; } = new ButtonClickedEvent();
    }
    public class Toggle : Selectable
    {
        public class ToggleEvent : UnityEvent<bool> { }
        public ToggleEvent onValueChanged { get; set; } = new ToggleEvent();
        bool on;
        public bool isOn { get => on; set { if (on == value) return; on = value; onValueChanged.Invoke(value); } }
    }
    public class Slider : Selectable
    {
        public class SliderEvent : UnityEvent<float> { }
        public SliderEvent onValueChanged { get; set; } = new SliderEvent();
        float v;
        public float minValue { get; set; }
        public float maxValue { get; set; } = 1;
        public float value
        {
            get => v;
            set { var n = Mathf.Clamp(value, minValue, maxValue); if (n == v) return; v = n; onValueChanged.Invoke(n); }
        }
    }
    public class InputField : Selectable
    {
        public string text { get; set; } = "";
        public TouchScreenKeyboardType keyboardType { get; set; }
    }
    public class ScrollRect : UIBehaviour
    {
        public float verticalNormalizedPosition { get; set; }
        public float horizontalNormalizedPosition { get; set; }
        public Vector2 velocity { get; set; }
    }

    public abstract class LayoutGroup : UIBehaviour
    {
        public RectOffset padding { get; set; } = new RectOffset();
    }
    public abstract class HorizontalOrVerticalLayoutGroup : LayoutGroup
    {
        public float spacing { get; set; }
    }
    public class HorizontalLayoutGroup : HorizontalOrVerticalLayoutGroup { }
    public class VerticalLayoutGroup : HorizontalOrVerticalLayoutGroup { }
}
