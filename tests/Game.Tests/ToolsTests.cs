/*
 * Drives scene scripts through console commands, the GM ToolsDriver and direct component calls,
 * then checks the results in scene objects, PlayerPrefs and the engine log. Every test loads
 * ToolsScene, either through TestWorld.Load or after TestWorld.Fresh. Because engine state carries
 * across tests, the constructor resets the static values the assertions depend on. The "engine"
 * collection keeps xUnit from running these tests in parallel with others sharing that host.
 */
using System.IO;
using System.Linq;
using System.Reflection;
using EZObjectPools;
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[Collection("engine")]
public class ToolsTests
{
    public ToolsTests()
    {
        // Sets the private static theConTime on gmTerminator.gm to 1 through reflection. The
        // cool-down timing checked in GmHelpers assumes this value.
        typeof(gmTerminator.gm).GetField("theConTime", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, 1f);
        // Restores the volume that the Music button click in GmHelpers drops to 0.
        AudioListener.volume = 1;
    }

    static string Run(string line) => Host.Commands.Execute(line);
    /// <summary>
    /// Prefixes the arguments with "call GM ToolsDriver", so D("Hide Nope") runs "call GM
    /// ToolsDriver Hide Nope".
    /// </summary>
    static string D(string args) => Run("call GM ToolsDriver " + args);
    static Text T(string path) => Go(path).GetComponent<Text>();
    static GameObject Go(string path) => EngineHost.FindAny(path);
    /// <summary>
    /// True if any engine log line contains the given text anywhere.
    /// </summary>
    static bool Logged(string s) => EngineHost.Log.Any(l => l.Contains(s));

    [Fact]
    public void GmHelpers()
    {
        TestWorld.Load("ToolsScene");
        Assert.Equal("= Canvas/Panel/Btn----Text->label", Run("call GM gm gmst_getThePath Btn"));
        // The panel created by holding D appears only after the cool-down, not on the first frame.
        EngineHost.SetKey(KeyCode.D, true); EngineHost.Frame();
        Assert.Null(Go("Canvas/Panel/new=Panel"));               // still in the cool-down
        EngineHost.RunFrames(60);
        Assert.NotNull(Go("Canvas/Panel/new=Panel"));
        // Holding X for 3 frames logs "gm: X held" once per frame, but the callback waits for 10
        // seconds.
        EngineHost.SetKey(KeyCode.D, false); EngineHost.SetKey(KeyCode.X, true); EngineHost.RunFrames(3);
        Assert.Equal(3, EngineHost.Log.Count(l => l.Contains("gm: X held")));
        Assert.False(Logged("gm: X callback"));                  // blocked for 10 s
        EngineHost.RunSeconds(10);
        Assert.True(Logged("gm: X callback"));
        EngineHost.SetKey(KeyCode.X, false);

        D("SetText Canvas/Gold hi there 5");
        // The short path "Gold" still resolves to Canvas/Gold. The last call wins, leaving text
        // "plain" with centred alignment.
        D("SetText Gold plain 12");
        Assert.Equal(("plain", TextAnchor.MiddleCenter), (T("Canvas/Gold").text, T("Canvas/Gold").alignment));
        // Panel has no Text component, so this only logs "no Text-->Panel", which is asserted
        // below.
        D("SetText Canvas/Panel x 1");
        D("Inspect Btn");
        Assert.True(Logged("Ugui_getGameObjectScript-->Btn") && Logged("ChildName:Btn      Text:label"));
        D("Hide Panel/Btn");
        D("Hide Nope");
        Assert.False(Go("Canvas/Panel/Btn").activeSelf);
        Assert.True(Logged("no Text-->Panel") && Logged("fail-->no GameOBJ-->Nope"));

        // Takes the path of the written ads.xml and swaps its file name for icon.png, a file that
        // exists. The second image path given to Images does not exist.
        string dir = Path.Combine(Path.GetTempPath(), "tools_test_gm"), on = Host.Scenes.WriteSampleAds(dir).Replace("ads.xml", "icon.png");
        D("Images " + on + " " + Path.Combine(dir, "missing.png"));
        EngineHost.Frame();
        // After one frame, the Exit button's size is expected to be 64 by 32.
        Assert.Equal(new Vector2(64, 32), ((RectTransform)Go("Canvas/Exit").transform).sizeDelta);
        Go("Canvas/Music").GetComponent<Button>().StandInClick(); EngineHost.Frame();
        Assert.Equal(0, AudioListener.volume);
        Go("Canvas/Exit").GetComponent<Button>().StandInClick();
        D("Send null");
        // One exit call comes from the Exit click and one from "Send null", for 2 in total.
        Assert.Equal(2, AndroidJavaObject.StandInCalls.Count(c => c == "u3dToJava_exit()"));
    }

    [Fact]
    public void HouseAd_NewDayOfflineOnlineClick()
    {
        TestWorld.Load("ToolsScene");
        // Before "Online" is sent, the house ad stays hidden.
        Assert.False(Go("Canvas/InHouse").activeSelf);           // offline
        // Marks the ad as shown and the current day as seen, so reloading while online still keeps
        // it hidden.
        PlayerPrefs.SetInt("InHouseAd_shown", 1); PlayerPrefs.SetInt("day_seen", System.DateTime.Now.DayOfYear);
        D("Online"); Run("load ToolsScene");
        Assert.False(Go("Canvas/InHouse").activeSelf);           // shown today
        // Setting day_seen to 0 makes the reload count as a new day, which clears InHouseAd_shown.
        PlayerPrefs.SetInt("day_seen", 0);
        Run("load ToolsScene");
        EngineHost.RunFrames(2);
        Assert.Equal(0, PlayerPrefs.GetInt("InHouseAd_shown"));
        var ad = Go("Canvas/InHouse").GetComponent<inhouse_system>();
        Assert.Equal(64, ad.ad_texture.width);
        // The sprite on the ad unit must be built from the same loaded texture.
        Assert.Same(ad.ad_texture, ad.ad_unit.sprite.texture);
        ad.click_ad();
        Assert.True(Logged("details?id=com.climb"));
    }

    [Fact]
    public void LorbetraPay_InitPayUrlExitSingleton()
    {
        TestWorld.Load("ToolsScene");
        var pay = LorbetraPay.Instance;
        Assert.True(pay.isInit);
        D("Pay 1");
        // Before the "1" flag arrives through javaToU3d_isShenHeBao, Pay fails and isBuy stays
        // false.
        Assert.True(Logged("pay: fail") && !pay.isBuy);
        pay.SetUrl("a||b|");
        // Splits on '|' and drops the empty pieces, so "a||b|" gives exactly a and b.
        Assert.Equal(new[] { "a", "b" }, pay.ImaUrl);
        pay.javaToU3d_isShenHeBao("1");
        D("Pay 1");
        Assert.True(pay.isBuy && Logged("pay: ok"));
        pay.u3dToJava_exit();
        Assert.True(EngineHost.QuitRequested);

        var game = JALRITIA_GameManager.Instance;
        // Reloading the scene must keep both singletons and leave only one LorbetraPay in the
        // scene.
        Run("load ToolsScene"); EngineHost.Frame();
        Assert.Same(pay, LorbetraPay.Instance);
        Assert.Single(Object.FindObjectsOfType<LorbetraPay>());
        Assert.Same(game, JALRITIA_GameManager.Instance);
    }

    [Fact]
    public void NoticesPopsAndGold()
    {
        TestWorld.Fresh();
        // With no canvas loaded, ShowNotice returns false.
        Assert.False(CN_Manager.ShowNotice(1));                   // no canvas
        EngineHost.LoadSceneNow("ToolsScene"); EngineHost.Frame();
        // Even after loading the scene, notices stay off and a message is logged until the
        // show-notice flag is "1" and InitCN runs.
        Assert.False(CN_Manager.ShowNotice(1));
        Assert.True(Logged("不显示礼包"));
        LorbetraPay.Instance.javaToU3d_isShowNotice("1");
        D("InitCN");
        D("Notice 3");
        Assert.Equal("礼包 3", T("TopCanvas/Notice").text);

        D("AddGold 100");
        // 150 is more than the 100 held, so the payment is refused and a pop-up appears. Paying 60
        // then leaves 40.
        D("PayGold 150");
        Assert.Equal("金币不足", T("TopCanvas/Pop").text);
        D("PayGold 60");
        Assert.Equal("40", T("Canvas/Gold").text);
        EngineHost.RunSeconds(2.1f);
        // The pop-up removes itself after about 2 seconds.
        Assert.Null(Go("TopCanvas/Pop"));
    }

    [Fact]
    public void SmallComponents()
    {
        TestWorld.Fresh();
        ObscuredPrefs.SetInt("bestScore", 42);
        EngineHost.LoadSceneNow("ToolsScene");
        int blits = Graphics.StandInBlits;
        EngineHost.Frame();
        // The first frame must add at least one blit.
        Assert.True(Graphics.StandInBlits > blits);
        Assert.Equal("42", T("Score").text);
        Assert.Equal(0, Go("Canvas/AndroidBtn").transform.localPosition.x);
        Assert.Equal(0, Go("Canvas/RestartBtn").transform.localPosition.y);
        Assert.Equal("Hidden/PostEffectShader", Go("MainCamera").GetComponent<PostEffect>().material.shader.name);

        Go("Pool/Bullet").transform.position = Vector3.one;
        // Disabling a pooled object resets its position to zero. An object with no pool only logs
        // a message.
        Run("call Bullet PooledObject Disable");
        Run("call Orphan PooledObject Disable");
        Assert.Equal(Vector3.zero, Go("Pool/Bullet").transform.position);
        Assert.True(Logged("Orphan does not have a parent pool"));
        EngineHost.RunSeconds(1.1f);
        var pool = Go("Pool").GetComponent<EZObjectPool>();
        // After 1.1 seconds Spark has also gone back to the pool and is inactive, so the pool
        // holds Bullet then Spark.
        Assert.Equal(new[] { "Bullet", "Spark" }, pool.AvailableObjects.Select(g => g.name));
        Assert.False(Go("Pool/Spark").activeSelf);
        Assert.InRange(Vector3.Distance(Go("Orbit").transform.position, Vector3.zero), 9.99f, 10.01f);
        Assert.NotEqual(Vector3.zero, Go("Sphere1").transform.position);

        var bar = Go("Canvas/ProgressBar").GetComponent<ProgressBar>();
        bar.SetProgress(0.25f); bar.SetBest(0.75f);
        // With progress 0.25 and best 0.75, the bar width and the best mark's x are both expected
        // to be 50.
        Assert.Equal(50, bar.bar.sizeDelta.x);
        Assert.Equal(50, bar.bestMark.localPosition.x);
        // A best value of 0 hides the best mark.
        bar.SetBest(0); Assert.False(bar.bestMark.gameObject.activeSelf);

        // With timeScale at 0 the popup must still reach full scale within 14 frames. Time is
        // restored afterwards.
        Time.timeScale = 0;
        var popup = Go("Canvas/Popup"); popup.SetActive(false); popup.SetActive(true);
        EngineHost.RunFrames(14);
        Assert.Equal(Vector3.one, popup.transform.localScale);
        Time.timeScale = 1;

        var mat = Go("Shine").GetComponent<Renderer>().material;
        float lo = 1, hi = 0;
        // Over 90 frames the red channel should swing between about 0.7 and 1.
        for (int i = 0; i < 90; i++) { EngineHost.Frame(); lo = Mathf.Min(lo, mat.color.r); hi = Mathf.Max(hi, mat.color.r); }
        Assert.InRange(lo, 0.68f, 0.72f); Assert.InRange(hi, 0.98f, 1.02f);

        var end = Go("Canvas/UIPanelEnd").GetComponent<UIPanelEnd>();
        end.ShowNotifications();
        Assert.Equal(-50, end.notifications[0].transform.localPosition.y);
        Assert.Equal(50, end.notifications[2].transform.localPosition.y);

        var sw = Go("Canvas/ButtonAvail").GetComponent<ButtonAvailSwitcher>();
        sw.Activate(false);
        Assert.Equal("passive", sw.GetComponent<Image>().sprite.name);
        Assert.Equal("passiveHover", sw.GetComponent<Button>().spriteState.pressedSprite.name);

        int n = iOSHapticFeedback.Instance.triggers;
        // Triggers every iOSFeedbackType name once. The count must rise by 7, and Failure, the
        // last name, is recorded as lastType.
        foreach (var t in System.Enum.GetNames(typeof(iOSHapticFeedback.iOSFeedbackType))) D("Haptic Trigger " + t);
        Assert.Equal(n + 7, iOSHapticFeedback.Instance.triggers);
        Assert.Equal(iOSHapticFeedback.iOSFeedbackType.Failure, iOSHapticFeedback.Instance.lastType);

        D("Dude");
        Assert.Equal(new Vector3(0, 0.5f, 0), Go("dude1").transform.GetChild(0).localPosition);
        D("Max");
        Assert.True(MaxSdkBase.StandInCallbacksSet);

        var blur = Go("MainCamera").GetComponent<SuperBlur.mYSuperBlur>();
        // Without a blur material, the frame must add no blits.
        blur.blurMaterial = null; blits = Graphics.StandInBlits;
        EngineHost.Frame();
        Assert.Equal(blits, Graphics.StandInBlits);
    }
}
