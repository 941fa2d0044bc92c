// ToolsScene: the debug tool (gmTerminator.gm), the house ad, the pay bridge (LorbetraPay), notices and gold of part 2,
// and the small components, with ToolsDriver on "GM" turning one-argument `call`s into the calls they need.
using System.IO;
using System.Reflection;
using EZObjectPools;
using gmTerminator;
using UnityEngine;
using UnityEngine.UI;

namespace Host
{
    public static partial class Scenes
    {
        /// <summary>
        /// Registers the scene under the name "ToolsScene", so a `load ToolsScene` command builds
        /// it through BuildTools.
        /// </summary>
        static partial void RegisterTools() => Register("ToolsScene", BuildTools);

        /// <summary>Writes a sample house-ad list and a 64×32 PNG icon to the temp folder; returns the list's path.</summary>
        public static string WriteSampleAds(string dir)
        {
            // CreateDirectory does nothing when the folder already exists, and both files are
            // overwritten on every call.
            Directory.CreateDirectory(dir);
            var png = new byte[33]; new byte[] { 0x89, (byte)'P', (byte)'N', (byte)'G', 13, 10, 26, 10 }.CopyTo(png, 0);
            png[19] = 64; png[23] = 32;
            File.WriteAllBytes(Path.Combine(dir, "icon.png"), png);
            string xml = Path.Combine(dir, "ads.xml");
            // The "climb" unit matches the ad_name that BuildTools sets and points at the icon
            // file just written; the "other" unit has no icon link.
            File.WriteAllText(xml, "<ads><ad_units><unit name=\"other\"><page_link>com.other</page_link></unit>" +
                "<unit name=\"climb\"><page_link>com.climb</page_link><icon_link>" + Path.Combine(dir, "icon.png") + "</icon_link></unit></ad_units></ads>");
            return xml;
        }

        static void BuildTools()
        {
            // Canvas is made with Build.Obj plus an explicit RectTransform, and not with Build.UI.
            var canvas = Build.Obj("Canvas", null, typeof(RectTransform), typeof(Canvas)).transform;
            // Btn sits under Panel under Canvas with its Button and Text on the same object, so
            // "Panel/Btn" fits ToolsDriver's path form.
            var btn = Build.UI("Btn", Build.UI("Panel", canvas).transform, typeof(Button), typeof(Text));
            btn.GetComponent<Text>().text = "label";
            // Gold starts at "0"; AddGold and PayGold find it by this name to refresh it.
            Build.Text("Gold", canvas, "0");
            // TopCanvas sorts at 5; OffCanvas sorts higher at 9 but is disabled.
            Build.Obj("TopCanvas", null, typeof(RectTransform), typeof(Canvas)).GetComponent<Canvas>().sortingOrder = 5;
            var off = Build.Obj("OffCanvas", null, typeof(RectTransform), typeof(Canvas)).GetComponent<Canvas>();
            off.sortingOrder = 9; off.enabled = false;
            // gm and ToolsDriver share this object, and Images relies on that through
            // GetComponent<gm>().
            Build.Obj("GM", null, typeof(gm), typeof(ToolsDriver));

            var ad = Build.UI("InHouse", canvas, typeof(Image), typeof(inhouse_system)).GetComponent<inhouse_system>();
            ad.InHouseSystem = ad.gameObject; ad.ad_unit = ad.GetComponent<Image>(); ad.ad_texture = Build.BlankTexture(); ad.ad_name = "climb";
            // The listener is added by method name, so a click on Btn reaches inhouse_system's
            // click_ad.
            btn.GetComponent<Button>().onClick.AddPersistentListener(ad, "click_ad");
            // The list is written to a fixed subfolder of the temp folder every time the scene is
            // built.
            ad.inhouse_link = WriteSampleAds(Path.Combine(Path.GetTempPath(), "tools_scene_ads"));

            Build.Obj("LorbetraPay", null, typeof(LorbetraPay));
            Build.Obj("JALRITIA_GameManager", null, typeof(JALRITIA_GameManager));

            var pool = Build.Obj("Pool", null, typeof(EZObjectPool)).GetComponent<EZObjectPool>();
            // Bullet is a child of the pool and points at it; Spark points at the same pool but
            // sits under a separate "Effects" root; Orphan has no pool at all.
            Build.Obj("Bullet", pool.transform, typeof(PooledObject)).GetComponent<PooledObject>().ParentPool = pool;
            Build.Obj("Spark", Build.Obj("Effects", null).transform, typeof(TimedDisable)).GetComponent<TimedDisable>().ParentPool = pool;
            Build.Obj("Orphan", null, typeof(PooledObject));

            var bar = Build.UI("ProgressBar", canvas, typeof(ProgressBar)).GetComponent<ProgressBar>();
            ((RectTransform)bar.transform).sizeDelta = new Vector2(200, 20);
            bar.bar = (RectTransform)Build.UI("Bar", bar.transform).transform;
            bar.bestMark = (RectTransform)Build.UI("Best", bar.transform).transform;
            bar.text = Build.Text("Text", bar.transform);
            Build.UI("Popup", canvas, typeof(Popup));
            var shine = Build.Obj("Shine", null, typeof(MeshRenderer), typeof(Shine));
            shine.GetComponent<MeshRenderer>().material = Build.BlankMaterial();
            Build.Obj("BestSign", null, typeof(BestSign)).GetComponent<BestSign>().scoreText = Build.Text("Score", canvas);
            var end = Build.UI("UIPanelEnd", canvas, typeof(UIPanelEnd)).GetComponent<UIPanelEnd>();
            end.notifications = new GameObject[3];
            for (int i = 0; i < 3; i++) end.notifications[i] = Build.UI("Notif" + i, end.transform);
            // Only Notif1 starts inactive; Notif0 and Notif2 stay active.
            end.notifications[1].SetActive(false);
            var sw = Build.UI("ButtonAvail", canvas, typeof(Image), typeof(Button), typeof(ButtonAvailSwitcher)).GetComponent<ButtonAvailSwitcher>();
            // The sprites are given names, so `show` prints those names, since Value prints a
            // Unity object by its name.
            Sprite S(string n) { var s = Build.BlankSprite(); s.name = n; return s; }
            sw.activeSprite = S("active"); sw.activeSpriteHover = S("activeHover"); sw.passiveSprite = S("passive"); sw.passiveSpriteHover = S("passiveHover");

            // cam holds the blur component and not the Camera, and both of its materials are
            // filled.
            var cam = Build.Obj("MainCamera", null, typeof(Camera), typeof(PostEffect), typeof(SuperBlur.mYSuperBlur)).GetComponent<SuperBlur.mYSuperBlur>();
            cam.blurMaterial = Build.BlankMaterial(); cam.UIMaterial = Build.BlankMaterial();
            var orbit = Build.Obj("Orbit", null, typeof(CameraAutorotate)).GetComponent<CameraAutorotate>();
            orbit.transform.position = new Vector3(0, 0, -10);
            orbit.target = Build.Obj("Target", null);
            // Both Android buttons start at local position (5, 6, 0) under the canvas.
            Build.Obj("AndroidBtn", canvas, typeof(AndroidButtonPosModifier)).transform.localPosition = new Vector3(5, 6, 0);
            Build.Obj("RestartBtn", canvas, typeof(AndroidButtonPosModifierRestart)).transform.localPosition = new Vector3(5, 6, 0);
            Build.Obj("Haptics", null, typeof(iOSHapticFeedbackExample));
            Build.Obj("Sphere1", null);
            Build.Obj("RigidbodyTest", null, typeof(TestingRigidbodyCS));
            var b2d = Build.Obj("Basics2d", null, typeof(GeneralBasics2dCS)).GetComponent<GeneralBasics2dCS>();
            b2d.dudeTexture = new Texture2D(256, 256);
            // The particles prefab is a scene object placed at (0, 0.5, 0), not a registered
            // prefab.
            b2d.prefabParticles = Build.Obj("Particles", null, typeof(ParticleSystem));
            b2d.prefabParticles.transform.position = new Vector3(0, 0.5f, 0);
        }
    }

    /// <summary>Host-side helper on "GM": runs the gm hotkeys every frame and offers one-argument entries to calls that need more.</summary>
    public class ToolsDriver : MonoBehaviour
    {
        /// <summary>
        /// Each frame passes a logging callback to gm's two keydown entries.
        /// </summary>
        void Update()
        {
            gm.gmst_keydown(() => Debug.Log("gm: X callback"));
            gm.gmst_keydownX(() => Debug.Log("gm: X held"));
        }

        // "Panel/Btn" → parent Panel, relative "Btn"; a bare name → no parent.
        static GameObject Parent(ref string path)
        {
            // Splits at the first slash only: "Panel/Btn" finds Panel and leaves "Btn", "A/B/C"
            // finds A and leaves "B/C", and a name with no slash returns null and stays unchanged.
            int i = path.IndexOf('/');
            if (i < 0) return null;
            // GameObject.Find returns null when the parent name matches no active object, and the
            // shortened path is still passed on.
            var p = GameObject.Find(path.Substring(0, i)); path = path.Substring(i + 1);
            return p;
        }
        public void Hide(string path) => gm.gmst_findTheGameObjLorbeTra(Parent(ref path), path);
        /// <summary>"PATH TEXT... MODE"</summary>
        public void SetText(string args)
        {
            // The first word is the path, the last is an integer mode, and the words between make
            // up the text: "Panel/Btn Hello world 2" gives "Hello world" with mode 2; with a
            // single word the count is negative and the call fails.
            string[] a = args.Split(' ');
            string path = a[0];
            gm.gmst_findChangeText2(Parent(ref path), path, string.Join(" ", a, 1, a.Length - 2), int.Parse(a[a.Length - 1]));
        }
        public void Inspect(string name)
        {
            var go = GameObject.Find(name);
            // The button entry runs only for a found object that has a Button, while the object
            // entry runs even when the object is null.
            if (go && go.GetComponent<Button>()) gm.gmst_getTheButtonScript(go);
            gm.gmst_getGameObjectScript(go);
            if (go) gm.lz_gmst_GetTextFromChild(go);
        }
        /// <summary>"ON_PNG OFF_PNG": an image, an exit button and a music button under Canvas.</summary>
        public void Images(string args)
        {
            // All three items use the first word as their image; the music button also gets the
            // last word, so a single word serves as both.
            string[] a = args.Split(' ');
            var g = GetComponent<gm>(); var c = GameObject.Find("Canvas").transform;
            g.gm_create("Image", c, Vector3.zero, a[0]);
            g.gm_create_Button_exit("Exit", c, Vector3.zero, a[0], Vector2.zero, Vector2.one);
            g.gm_create_Button_music("Music", c, Vector3.zero, a[0], a[a.Length - 1]);
        }
        /// <summary>
        /// The literal word "null" is sent as a null message; the target names are the LorbetraPay
        /// object built in this scene and its javaToU3d_back member.
        /// </summary>
        public void Send(string msg) => gm.lz_gmst_SendMessageToJava(msg == "null" ? null : msg, "LorbetraPay", "javaToU3d_back");
        /// <summary>
        /// The pay result arrives only through the two logging callbacks.
        /// </summary>
        public void Pay(string id) => LorbetraPay.Instance.u3dToJava_msg(id, () => Debug.Log("pay: ok"), () => Debug.Log("pay: fail"));
        public void InitCN() => CN_Manager.InitManager();
        public void Notice(int type) => Debug.Log("ShowNotice = " + CN_Manager.ShowNotice(type));
        public void Pop(string text) => CN_Manager.ShowPop(text);
        /// <summary>
        /// Both gold calls refresh the "Gold" text afterwards; PayGold also logs its return value
        /// first.
        /// </summary>
        public void AddGold(int n) { JALRITIA_DataSave.AddGold(n); JALRITIA_DataSave.UpdateHUD(GameObject.Find("Gold").GetComponent<Text>()); }
        public void PayGold(int n) { Debug.Log("PayGold = " + JALRITIA_DataSave.PayGold(n)); JALRITIA_DataSave.UpdateHUD(GameObject.Find("Gold").GetComponent<Text>()); }
        /// <summary>Goes online (the house ad's Start reads it when the scene is next loaded).</summary>
        public void Online() => Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
        /// <summary>Clicks the GUI button with this label in iOSHapticFeedbackExample's OnGUI, e.g. "Trigger Success".</summary>
        public void Haptic(string label) { GUI.ClickNext(label); GameObject.Find("Haptics").SendEngineMessage("OnGUI", null); }
        /// <summary>
        /// `call` passes at most one argument, so this entry runs the private three-argument
        /// createSpriteDude on the first GeneralBasics2dCS it finds, with fixed values.
        /// </summary>
        public void Dude() => typeof(GeneralBasics2dCS).GetMethod("createSpriteDude", BindingFlags.Instance | BindingFlags.NonPublic)
            .Invoke(FindObjectOfType<GeneralBasics2dCS>(), new object[] { "dude1", new Vector3(1, 0, 0), true });
        public void Max() { new MaxSdkiOS(); Debug.Log("MaxSdk callbacks set = " + MaxSdkBase.StandInCallbacksSet); }
    }
}
