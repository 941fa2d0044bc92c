// CharSelectorScene: the character picker with its buttons, texts and panels.
using UnityEngine;
using UnityEngine.UI;

namespace Host
{
    public static partial class Scenes
    {
        static void BuildSelector()
        {
            // This camera has no managers, unlike the one in the gameplay scene.
            var cam = Build.Obj("MainCamera", null, typeof(Camera), typeof(AudioListener));
            cam.tag = "MainCamera";
            cam.transform.position = new Vector3(0, 1, -6);
            var canvas = Build.UI("Canvas", null, typeof(Canvas)).transform;
            // The picker object carries two separate AudioSource components, and
            // GetComponent<AudioSource> on it returns the first one.
            var pickerObj = Build.Obj("CharacterPicker", null, typeof(AudioSource), typeof(AudioSource), typeof(CharacterPicker), typeof(ButtonHandlersSelector));
            var picker = pickerObj.GetComponent<CharacterPicker>();
            picker.buttonPrev = Build.Placeholder("buttonPrev", canvas).GetComponent<Button>();
            picker.buttonNext = Build.Placeholder("buttonNext", canvas).GetComponent<Button>();
            picker.coinText = Build.Text("coinText", canvas);
            picker.wheelTitle = Build.Text("wheelTitle", canvas);
            picker.achText = Build.Text("achText", canvas);
            // The two wheel titles are "Classic" and "Legends".
            picker.wheelsTitles = new[] { "Classic", "Legends" };
            // The bar is 300×30, with a "fill" image child holding a "value" text.
            picker.progressBar = Build.UI("progressBar", canvas, typeof(Image));
            ((RectTransform)picker.progressBar.transform).sizeDelta = new Vector2(300, 30);
            Build.Text("value", Build.UI("fill", picker.progressBar.transform, typeof(Image)).transform);
            // busyPanel is never set above, so the SetActive on the next line relies on
            // FillNullFields having given it an object.
            Build.FillNullFields(picker, canvas);
            picker.busyPanel.SetActive(false);
        }
    }
}
