// Stand-in for Unity's UI components (UnityEngine.UI Text/Image/RawImage/Button/Slider/InputField, Canvas, fonts): they keep what is set; not Unity's code.
using UnityEngine.EventSystems;

namespace UnityEngine
{
    public enum TextAnchor { UpperLeft, UpperCenter, UpperRight, MiddleLeft, MiddleCenter, MiddleRight, LowerLeft, LowerCenter, LowerRight }
    public enum HorizontalWrapMode { Wrap, Overflow }

    public class Font : Object
    {
        /// <summary>
        /// Always gives just "Arial" in this stub, unlike Unity, which lists the fonts installed on
        /// the operating system.
        /// </summary>
        public static string[] GetOSInstalledFontNames() => new[] { "Arial" };
        /// <summary>
        /// The size argument is ignored and only the name is kept, whereas Unity builds a dynamic
        /// font of that size from the OS font.
        /// </summary>
        public static Font CreateDynamicFontFromOSFont(string fontname, int size) => new Font { name = fontname };
    }

    public class Canvas : Behaviour
    {
        public int sortingOrder;
    }
}

namespace UnityEngine.UI
{
    [RequireComponent(typeof(RectTransform))]
    public class Graphic : UIBehaviour
    {
        public Color color = Color.white;
        public RectTransform rectTransform => transform as RectTransform;
        public virtual void SetNativeSize() { }
        protected void SizeTo(float w, float h) { var rt = rectTransform; if (rt != null) rt.sizeDelta = new Vector2(w, h); }
    }

    public class Text : Graphic
    {
        public string text = "";
        public int fontSize = 14;
        public Font font;
        public TextAnchor alignment;
        public HorizontalWrapMode horizontalOverflow;
    }

    public class Image : Graphic
    {
        public Sprite sprite;
        public override void SetNativeSize() { if (sprite != null) SizeTo(sprite.rect.width, sprite.rect.height); }
    }

    public class RawImage : Graphic
    {
        public Texture texture;
        public override void SetNativeSize() { if (texture != null) SizeTo(texture.width, texture.height); }
    }

    public struct SpriteState { public Sprite highlightedSprite, pressedSprite, disabledSprite; }

    public class Selectable : UIBehaviour
    {
        public bool interactable = true;
        public SpriteState spriteState;
    }

    public class Button : Selectable
    {
        public class ButtonClickedEvent : Events.UnityEvent { }
        public ButtonClickedEvent onClick = new ButtonClickedEvent();
        // Stand-in only: a tap on the button, as the event system delivers it.
        public void StandInClick() { if (isActiveAndEnabled && interactable) onClick.Invoke(); }
    }

    public class Slider : Selectable
    {
        float v;
        public float minValue, maxValue = 1;
        public float value { get => v; set => v = Mathf.Clamp(value, minValue, maxValue); }
    }

    public class InputField : Selectable
    {
        public string text = "";
    }
}
