// Small helpers the host's scene builders share: objects, UI placeholders and blank art.
using System;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

namespace Host
{
    public static class Build
    {
        /// <summary>A new object under parent with the given components added.</summary>
        public static GameObject Obj(string name, Transform parent, params Type[] components)
        {
            var go = new GameObject(name, components);
            if (parent != null) go.transform.SetParent(parent, false);
            return go;
        }

        /// <summary>A UI object (RectTransform) under parent.</summary>
        public static GameObject UI(string name, Transform parent, params Type[] components)
        {
            var go = new GameObject(name, typeof(RectTransform));
            if (parent != null) go.transform.SetParent(parent, false);
            foreach (var t in components) go.AddComponent(t);
            return go;
        }

        /// <summary>A blank placeholder UI button: Image, Text and Button, with a child "Label" holding Text, Image and ButtonAvailSwitcher.</summary>
        public static GameObject Placeholder(string name, Transform parent)
        {
            var go = UI(name, parent, typeof(Image), typeof(Text), typeof(Button));
            var label = UI("Label", go.transform, typeof(Image), typeof(Text), typeof(ButtonAvailSwitcher));
            var sw = label.GetComponent<ButtonAvailSwitcher>();
            sw.activeSprite = sw.activeSpriteHover = sw.passiveSprite = sw.passiveSpriteHover = BlankSprite();
            return go;
        }

        /// <summary>Fills every null public GameObject field of c with a placeholder named after the field.</summary>
        public static void FillNullFields(Component c, Transform parent)
        {
            foreach (FieldInfo f in c.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
                if (f.FieldType == typeof(GameObject) && f.GetValue(c) as GameObject == null)
                    f.SetValue(c, Placeholder(f.Name, parent));
        }

        public static Texture2D BlankTexture() => new Texture2D(4, 4);
        public static Sprite BlankSprite() => Sprite.Create(BlankTexture(), new Rect(0, 0, 4, 4), new Vector2(0.5f, 0.5f));
        public static Material BlankMaterial() => new Material(Shader.Find("Standard"));
        public static AudioClip BlankClip(string name) => new AudioClip(name);

        public static Text Text(string name, Transform parent, string text = "")
        {
            var t = UI(name, parent, typeof(Text)).GetComponent<Text>();
            t.text = text;
            return t;
        }
    }
}
