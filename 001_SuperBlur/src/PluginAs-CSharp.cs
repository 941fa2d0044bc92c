public partial class GeneralEventsListenersCS : global::UnityEngine.MonoBehaviour
{
    private void Awake() {
        // These limits must be set before any addListener call in Start. Event ids 0 and 1 are
        // used, so EVENTS_MAX cannot drop below 2.
        global::LeanTween.LISTENERS_MAX = 100;
        global::LeanTween.EVENTS_MAX = 2;
        // The colour is captured once, so every ping-pong starts from the original colour and
        // never from a half-tweened one.
        this.fromColor = this.GetComponent<global::UnityEngine.Renderer>().material.color;
    }

    private void Start() {
        global::LeanTween.addListener(this.gameObject, 0, new global::System.Action<global::LTEvent>(this.changeColor));
        global::LeanTween.addListener(this.gameObject, 1, new global::System.Action<global::LTEvent>(this.jumpUp));
    }

    private void jumpUp(global::LTEvent e) {
        this.GetComponent<global::UnityEngine.Rigidbody>().AddRelativeForce(global::UnityEngine.Vector3.forward * 300f);
    }

    private void changeColor(global::LTEvent e) {
        // data is the clicked object's Transform from the dispatch in OnMouseDown. Any other
        // payload on event 0 would fail this cast.
        global::UnityEngine.Transform unityEngine = (global::UnityEngine.Transform)e.data;
        // The delay grows by 0.05 s per unit of distance from the clicked object, so a listener 20
        // units away starts 1 s later and changes ripple outward.
        float num = global::UnityEngine.Vector3.Distance(unityEngine.position, this.transform.position);
        global::UnityEngine.Color to = new global::UnityEngine.Color(global::UnityEngine.Random.Range(0f, 1f), 0f, global::UnityEngine.Random.Range(0f, 1f));
        global::LeanTween.value(this.gameObject, this.fromColor, to, 0.8f).setLoopPingPong(1).setDelay(num * 0.05f).setOnUpdate(delegate(global::UnityEngine.Color col)
        {
            this.GetComponent<global::UnityEngine.Renderer>().material.color = col;
        });
    }

    private void OnCollisionEnter(global::UnityEngine.Collision collision) {
        // Layer 2 is Unity's built-in Ignore Raycast layer, and contacts with it never change
        // heading.
        if (!(collision.gameObject.layer == 2)) {
            // The int overload excludes the maximum, so the yaw rate is −180 to 179 degrees per
            // second, applied per step in FixedUpdate.
            this.towardsRotation = new global::UnityEngine.Vector3(0f, (float)global::UnityEngine.Random.Range(-180, 180), 0f);
        }
    }

    private void OnCollisionStay(global::UnityEngine.Collision collision) {
        if (!(collision.gameObject.layer == 2)) {
            // Resetting on every contact step keeps the turn going until 0.5–1.5 s after the
            // object stops touching.
            this.turnForIter = 0f;
            this.turnForLength = global::UnityEngine.Random.Range(0.5f, 1.5f);
        }
    }

    private void FixedUpdate() {
        if (this.turnForIter < this.turnForLength) {
            this.GetComponent<global::UnityEngine.Rigidbody>().MoveRotation(this.GetComponent<global::UnityEngine.Rigidbody>().rotation * global::UnityEngine.Quaternion.Euler(this.towardsRotation * global::UnityEngine.Time.deltaTime));
            this.turnForIter += global::UnityEngine.Time.deltaTime;
        }
        this.GetComponent<global::UnityEngine.Rigidbody>().AddRelativeForce(global::UnityEngine.Vector3.forward * 4.5f);
    }

    private void OnMouseDown() {
        // Holding J while clicking sends event 1, which makes every listener jump. A plain click
        // sends event 0 with the clicked transform.
        if (global::UnityEngine.Input.GetKey(global::UnityEngine.KeyCode.J)) {
            global::LeanTween.dispatchEvent(1);
        } else {
            global::LeanTween.dispatchEvent(0, this.transform);
        }
    }
}
public partial class GeneralSequencer : global::UnityEngine.MonoBehaviour
{
    private void dustCloud() {
        for (int i = 0; i < 50f; i++) {
            global::UnityEngine.GameObject gameObject = global::UnityEngine.Object.Instantiate<global::UnityEngine.GameObject>(this.dustCloudPrefab);
            // The clones are parented to avatar1, so the random x offset of ±2 is relative to the
            // avatar.
            gameObject.transform.parent = this.avatar1.transform;
            gameObject.transform.localPosition = new global::UnityEngine.Vector3(global::UnityEngine.Random.Range(-2f, 2f), 0f, 0f);
            gameObject.transform.eulerAngles = new global::UnityEngine.Vector3(0f, 0f, global::UnityEngine.Random.Range(0f, 360f));
            global::UnityEngine.Vector3 to = new global::UnityEngine.Vector3(gameObject.transform.localPosition.x, global::UnityEngine.Random.Range(2f, 4f), global::UnityEngine.Random.Range(-10f, 10f));
            global::LeanTween.moveLocal(gameObject, to, 3f * this.speedScale).setEaseOutCirc();
            global::LeanTween.rotateAround(gameObject, global::UnityEngine.Vector3.forward, 720f, 3f * this.speedScale).setEaseOutCirc();
            // The alpha tween alone destroys the clone. It shares the 3 × speedScale duration with
            // the move and rotate tweens, so those finish at the same moment.
            global::LeanTween.alpha(gameObject, 0f, 3f * this.speedScale).setEaseOutCirc().setDestroyOnComplete(true);
        }
    }
}
public partial class GeneralSimpleUiCS : global::UnityEngine.MonoBehaviour
{
    private void Start() {
        global::UnityEngine.Debug.Log("For better examples see the 4.6_Examples folder!");
        // Every tween below uses button, so the method stops here instead of throwing on each one.
        if (this.button == null) {
            global::UnityEngine.Debug.LogError("Button not assigned! Create a new button via Hierarchy->Create->UI->Button. Then assign it to the button variable");
            return;
        }
        global::LeanTween.value(this.button.gameObject, this.button.anchoredPosition, new global::UnityEngine.Vector2(200f, 100f), 1f).setOnUpdate(delegate(global::UnityEngine.Vector2 val)
        {
            this.button.anchoredPosition = val;
        }, null);
        global::LeanTween.value(base.gameObject, 1f, 0.5f, 1f).setOnUpdate(delegate(float volume)
        {
            global::UnityEngine.Debug.Log("volume:" + volume);
        });
        global::LeanTween.value(base.gameObject, base.gameObject.transform.position, base.gameObject.transform.position + new global::UnityEngine.Vector3(0f, 1f, 0f), 1f).setOnUpdate(delegate(global::UnityEngine.Vector3 val)
        {
            base.gameObject.transform.position = val;
        }, null);
        global::LeanTween.value(base.gameObject, global::UnityEngine.Color.red, global::UnityEngine.Color.green, 1f).setOnUpdate(delegate(global::UnityEngine.Color val)
        {
            // The Image is looked up on every update, and the button must carry one or the colour
            // assignment throws.
            global::UnityEngine.UI.Image image = (global::UnityEngine.UI.Image)this.button.gameObject.GetComponent(typeof(global::UnityEngine.UI.Image));
            image.color = val;
        });
        // Delays of 1–4 s with 1 s durations run these steps one after another, and the last
        // rotation ends at 5 s.
        global::LeanTween.move(this.button, new global::UnityEngine.Vector3(200f, -100f, 0f), 1f).setDelay(1f);
        global::LeanTween.rotateAround(this.button, global::UnityEngine.Vector3.forward, 90f, 1f).setDelay(2f);
        global::LeanTween.scale(this.button, this.button.localScale * 2f, 1f).setDelay(3f);
        global::LeanTween.rotateAround(this.button, global::UnityEngine.Vector3.forward, -90f, 1f).setDelay(4f).setEase(LeanTweenType.easeInOutElastic);
    }
}
public partial class GeneralUISpaceCS : global::UnityEngine.MonoBehaviour
{
    private void Start() {
        this.mainWindow.localScale = global::UnityEngine.Vector3.zero;
        global::LeanTween.scale(this.mainWindow, new global::UnityEngine.Vector3(1f, 1f, 1f), 0.6f).setEase(LeanTweenType.easeOutBack);
        global::LeanTween.alphaCanvas(this.mainWindow.GetComponent<global::UnityEngine.CanvasGroup>(), 0f, 1f).setDelay(2f).setLoopPingPong().setRepeat(2);
        this.mainParagraphText.anchoredPosition3D += new global::UnityEngine.Vector3(0f, -10f, 0f);
        // A 0→0 alpha tween hides the text at once, until the fade-in starts at 0.6 s.
        global::LeanTween.textAlpha(this.mainParagraphText, 0f, 0.6f).setFrom(0f).setDelay(0f);
        global::LeanTween.textAlpha(this.mainParagraphText, 1f, 0.6f).setEase(LeanTweenType.easeOutQuad).setDelay(0.6f);
        // The target is read after the −10 shift, so +10 brings the paragraph back to where it was
        // laid out.
        global::LeanTween.move(this.mainParagraphText, this.mainParagraphText.anchoredPosition3D + new global::UnityEngine.Vector3(0f, 10f, 0f), 0.6f).setEase(LeanTweenType.easeOutQuad).setDelay(0.6f);
        global::LeanTween.textColor(this.mainTitleText, new global::UnityEngine.Color(0.52156866f, 0.5686275f, 0.8745098f), 0.6f).setEase(LeanTweenType.easeOutQuad).setDelay(0.6f).setLoopPingPong().setRepeat(-1);
        global::LeanTween.textAlpha(this.mainButton2, 1f, 2f).setFrom(0f).setDelay(0f).setEase(LeanTweenType.easeOutQuad);
        global::LeanTween.alpha(this.mainButton2, 1f, 2f).setFrom(0f).setDelay(0f).setEase(LeanTweenType.easeOutQuad);
        global::LeanTween.size(this.mainButton1, this.mainButton1.sizeDelta * 1.1f, 0.5f).setDelay(3f).setEaseInOutCirc().setRepeat(6).setLoopPingPong();
        this.pauseWindow.anchoredPosition3D += new global::UnityEngine.Vector3(0f, 200f, 0f);
        global::UnityEngine.RectTransform rectTransform = this.pauseWindow;
        // This is read after the +200 shift, so moving by −200 ends at the original position.
        global::UnityEngine.Vector3 anchoredPosition3D = this.pauseWindow.anchoredPosition3D;
        global::LeanTween.moveY(rectTransform, anchoredPosition3D.y + -200f, 0.6f).setEase(LeanTweenType.easeOutSine).setDelay(0.6f);
        // A child named PauseText must exist, or Find returns null and GetComponent throws.
        global::UnityEngine.RectTransform component = this.pauseWindow.Find("PauseText").GetComponent<global::UnityEngine.RectTransform>();
        global::UnityEngine.RectTransform rectTransform2 = component;
        global::UnityEngine.Vector3 anchoredPosition3D2 = component.anchoredPosition3D;
        global::LeanTween.moveZ(rectTransform2, anchoredPosition3D2.z - 80f, 1.5f).setEase(LeanTweenType.punch).setDelay(2f);
        global::LeanTween.rotateAroundLocal(this.pauseRing1, global::UnityEngine.Vector3.forward, 360f, 12f).setRepeat(-1);
        global::LeanTween.rotateAroundLocal(this.pauseRing2, global::UnityEngine.Vector3.forward, -360f, 22f).setRepeat(-1);
        // The window is turned away first so the tween below brings it back to its original
        // facing.
        this.chatWindow.RotateAround(this.chatWindow.position, global::UnityEngine.Vector3.up, -180f);
        global::LeanTween.rotateAround(this.chatWindow, global::UnityEngine.Vector3.up, 180f, 2f).setEase(LeanTweenType.easeOutElastic).setDelay(1.2f);
        global::LeanTween.play(this.chatRect, this.chatSprites).setLoopPingPong();
        global::LeanTween.color(this.chatBar2, new global::UnityEngine.Color(0.972549f, 0.2627451f, 0.42352942f, 0.5f), 1.2f).setEase(LeanTweenType.easeInQuad).setLoopPingPong().setDelay(1.2f);
        global::LeanTween.scale(this.chatBar2, new global::UnityEngine.Vector2(1f, 0.7f), 1.2f).setEase(LeanTweenType.easeInQuad).setLoopPingPong();
        // The full text is kept in a local before the label is cleared, and the update reads it
        // from there.
        string text = this.chatText.text;
        this.chatText.text = string.Empty;
        // RoundToInt keeps the length between 0 and text.Length, so Substring stays in range. For
        // example, with 30 characters, val 14.6 shows 15. setLoopClamp restarts typing from empty
        // each cycle.
        global::LeanTween.value(base.gameObject, 0f, (float)text.Length, 6f).setEase(LeanTweenType.easeOutQuad).setOnUpdate(delegate(float val)
        {
            this.chatText.text = text.Substring(0, global::UnityEngine.Mathf.RoundToInt(val));
        }).setLoopClamp().setDelay(2f);
        global::LeanTween.alpha(this.rawImageRect, 0f, 1f).setLoopPingPong();
    }
}
public partial class GiftButton : global::UnityEngine.MonoBehaviour
{
    public void SetGiftAvailable(global::System.Boolean giftAvailable) {
        this.iconGiftSmall.SetActive(!giftAvailable);
        this.iconGiftAvailable.SetActive(giftAvailable);
        // The Button and EventTrigger are both disabled while no gift is ready, so taps do
        // nothing.
        this.GetComponent<global::UnityEngine.UI.Button>().enabled = giftAvailable;
        this.GetComponent<global::UnityEngine.EventSystems.EventTrigger>().enabled = giftAvailable;
        this.GetComponentInChildren<global::UnityEngine.UI.Text>().gameObject.SetActive(false);
    }
}
public partial class GiftManager : global::UnityEngine.MonoBehaviour
{
    static GiftManager() {
        // Waits are in minutes. All nine entries are 480, which is 8 hours between gifts.
        GiftManager.minutesBetweenGifts = new int[] { 480, 480, 480, 480, 480, 480, 480, 480, 480 };
    }

    private void OnGiftMessage() {
        GiftManager.lastGiftTime = global::System.DateTime.Now;
        // DateTime is stored as a file-time long because prefs have no date type. FromFileTime
        // turns it back into local time when it is read.
        global::CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetLong("lastGiftTime", GiftManager.lastGiftTime.ToFileTime());
        global::CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetInt("giftsCount", global::CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt("giftsCount") + 1);
    }

    public static void ScheduleNotification() {
        // The gift count is clamped to the last index, so any count of 8 or more keeps using the
        // final entry. For example, giftsCount 12 gives index 8 and 480 minutes.
        int num = global::UnityEngine.Mathf.Min(global::CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt("giftsCount"), GiftManager.minutesBetweenGifts.Length - 1);
        int minutes = GiftManager.minutesBetweenGifts[num];
        // An unset lastGiftTime reads as file time 0, which is far in the past, so t is earlier
        // than now.
        global::System.DateTime t = global::System.DateTime.FromFileTime(global::CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetLong("lastGiftTime")).AddMinutes((double)minutes);
        if (t > global::System.DateTime.Now) {
        }
    }

    private void ResetTutorial() {
        this.buttonGift.GetComponent<global::UnityEngine.Animator>().SetTrigger("shake");
    }
}
public partial class GiftScene : global::UnityEngine.MonoBehaviour
{
    private void Start() {
        global::GlobalManager.sfx.PlaySound("0hammerHit");
    }

    private void OnEnable() {
        // This runs on each enable, so the gift appears again every time the scene object is
        // re-enabled. The sound in Start plays only once.
        this.gift.GetComponent<global::UnityEngine.Animator>().SetTrigger("appear");
    }
}
public partial class GlobalManager : global::UnityEngine.MonoBehaviour
{
    static GlobalManager() {
        GlobalManager.maxLevel = 50;
        GlobalManager.gemsReward = GlobalManager.giftAmount;
    }

    public static global::GlobalManager GetInstance() {
        // Unity's bool check also treats a destroyed instance as missing, so a fresh one is
        // created. A GlobalManager prefab must exist under a Resources folder, or Load returns
        // null.
        if (!global::GlobalManager.instance) {
            global::UnityEngine.Debug.Log("creating singleton instance____________++++++");
            global::UnityEngine.Debug.Log("======================================================= avail chars: " + global::CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetString("characters"));
            global::GlobalManager.instance = (global::GlobalManager)global::UnityEngine.Object.Instantiate(global::UnityEngine.Resources.Load("GlobalManager", typeof(global::GlobalManager)));
            // Keeps the singleton alive across scene loads, so it is created only once per run.
            global::UnityEngine.Object.DontDestroyOnLoad(global::GlobalManager.instance);
        }
        return global::GlobalManager.instance;
    }

    private void Awake() {
        this.words = new string[]
        {
            "Snow",
            "Axes",
            "Gems",
            "Jump",
            "Cave",
            "Rock",
            "Snowy",
            "Climb",
            "Mount",
            "Eagle",
            "Spike",
            "Rocks",
            "Dodge",
            "Spikes",
            "Eagles",
            "Danger"
        };
        // A level of 0 means the key was never written, so play starts at level 1.
        if (global::CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt("level") == 0) {
            global::CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetInt("level", 1);
        }
        // The defaults are written whenever config_initialized reads false, replacing any stored
        // config_ values and resetting levelMode to true.
        if (!global::CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetBool("config_initialized")) {
            global::CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetInt("config_roundsBeforeRate", 5);
            global::CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetInt("config_timeBeforeRate", 600);
            global::CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetInt("config_timeBetweenInterstitials", 35);
            global::CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetInt("config_roundsBeforeInterstitial", 2);
            global::CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetInt("config_notificationAfterDays", 3);
            global::CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetInt("config_amplitude_users", 100);
            global::CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetBool("config_trackAmplitude", true);
            global::CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetBool("config_showNoAdsBanner", false);
            global::CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetBool("config_banners", true);
            global::CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetBool("config_interstitialAtLaunch", false);
            global::CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetBool("config_interstitialOnPlayAgain", true);
            global::CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetInt("config_ad_frequency_ABtest_users", GlobalManager.rouletteCost);
            global::CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetInt("config_level_progression_before_ad", 20);
            global::CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetBool("config_RVUsers", false);
            global::CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetBool("config_75gems", false);
            global::CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetBool("config_levels_5short", false);
            global::CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetBool("config_infinite_omc", false);
            global::CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetBool("config_pandas", false);
            global::CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetBool("config_sub", false);
            GlobalManager.SetLevelMode(true);
        }
        if (!global::CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetBool("newVersion")) {
            // The flag is set before the migration runs, so the insert happens at most once per
            // install.
            global::CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetBool("newVersion", true);
            string @string = global::CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetString("characters");
            if (@string.Length > 15) {
                // All three inserts use index 12, so three zeros fill positions 12–14 and the old
                // character 12 moves to 15. A 16-character string becomes 19 characters long.
                @string = @string.Insert(12, "0");
                @string = @string.Insert(12, "0");
                @string = @string.Insert(12, "0");
                global::CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetString("characters", @string);
            }
        }
    }

    private void Start() {
        this.cpDelegate = new global::CrossPromoDelegate();
        // Start runs after Awake, so these values overwrite the first-run defaults on every
        // launch, including config_trackAmplitude set true in Awake.
        global::CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetBool("config_trackAmplitude", false);
        global::CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetBool("noVibro", true);
        global::UnityEngine.Application.targetFrameRate = 60;
        if (global::CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt("hits") > 0) {
            // The volume is restored only after at least one hit has been recorded. An unset "vol"
            // reads as 0 and would mute all audio.
            global::UnityEngine.AudioListener.volume = global::CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetFloat("vol");
        }
    }

    private global::System.Collections.IEnumerator WaitForRequest(global::UnityEngine.WWW www) {
        yield return null;
    }

    public void InitializeInterstitialAds() {
    }

    public void InitializeRewardedAds() {
    }

    public void InitializeBannerAds() {
    }

    private void LoadInterstitial() {
    }

    private void LoadRewardedAd() {
    }

    public static void SetLevelMode(global::System.Boolean levelMode) {
        global::CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetBool("levelMode", levelMode);
    }

    private void OnInterstitialLoaded(global::System.String adUnitId) {
        global::UnityEngine.Debug.Log("!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!! interstitial loaded");
    }

    private void OnInterstitialFailed(global::System.String adUnitId, global::System.Int32 errorCode) {
        global::UnityEngine.Debug.Log("!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!! interstitial failed, error code: " + errorCode);
        // Invoke resolves the method by name, so renaming LoadInterstitial or LoadRewardedAd only
        // fails at run time. The 2 s delay spaces out reload attempts.
        this.Invoke("LoadInterstitial", 2f);
    }

    private void InterstitialFailedToDisplay(global::System.String adUnitId, global::System.Int32 errorCode) {
        this.Invoke("LoadInterstitial", 2f);
    }

    private void OnInterstitialDismissed(global::System.String adUnitId) {
        this.Invoke("LoadInterstitial", 2f);
    }

    private void OnRewardedAdLoadedEvent(global::System.String adUnitId) {
        global::UnityEngine.Debug.Log("Rewarded loaded, MAX");
    }

    private void OnRewardedAdDismissedEvent(global::System.String adUnitId) {
        global::UnityEngine.Debug.Log("Rewarded dismissed, MAX");
        this.Invoke("LoadRewardedAd", 2f);
        // A dismissed revive ad sends the player back to start only when no second chance was
        // granted. The main camera must carry both LevelManager and UIManager.
        if (global::CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetString("adReward") == "revive" && !global::UnityEngine.Camera.main.GetComponent<LevelManager>().secondChanceReceived) {
            global::UnityEngine.Camera.main.GetComponent<UIManager>().GoToStart();
        }
    }

    private void OnRewardedAdFailedEvent(global::System.String adUnitId, global::System.Int32 errorCode) {
        global::UnityEngine.Debug.Log("Rewarded failed to load, MAX");
        this.Invoke("LoadRewardedAd", 2f);
    }

    private void RewardedAdFailedToDisplayEvent(global::System.String adUnitId, global::System.Int32 errorCode) {
        global::UnityEngine.Debug.Log("Rewarded failed to display, MAX");
        this.Invoke("LoadRewardedAd", 2f);
        // If a revive ad cannot be shown, the player always goes back to start, because no reward
        // can follow.
        if (global::CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetString("adReward") == "revive") {
            global::UnityEngine.Camera.main.GetComponent<UIManager>().GoToStart();
        }
    }

    private void OnApplicationPause(global::System.Boolean pauseStatus) {
        if (!pauseStatus) {
            global::UnityEngine.Camera.main.GetComponent<UIManager>().progressPanel.SetActive(false);
        }
    }

    private void ClearLocalNotifications() {
    }

    public void OnReceiveReward(global::System.String adUnitId, global::MaxSdkBase.Reward reward) {
    }

    public void HandleOnBannerLoaded(global::System.Object sender, global::System.EventArgs args) {
    }

    public static void ShowBanner() {
    }

    public static void ShowRewarded() {
    }

    public static void HideBanner() {
    }

    public static global::SfxModule sfx {
        get {
            // This looks the component up on each access. SfxModule and Purchaser must sit on the
            // GlobalManager prefab itself.
            return GlobalManager.GetInstance().GetComponent<global::SfxModule>();
        }
    }

    public static global::Purchaser purchaser {
        get {
            return GlobalManager.GetInstance().GetComponent<global::Purchaser>();
        }
    }

    private void OnFBInitComplete() {
    }

    private void OnHideUnity(global::System.Boolean isGameShown) {
    }

    public static float GetIOSVersion() {
        float result = -1f;
        // Only the first character after the "iPhone OS " prefix is parsed, so "iPhone OS 9.3"
        // gives 9. A failed parse returns 0.
        float.TryParse(global::UnityEngine.SystemInfo.operatingSystem.Replace("iPhone OS ", string.Empty).Substring(0, 1), out result);
        return result;
    }

    private void ScheduleComeBackNotifications() {
        int[] array = new int[]
        {
            1,
            3,
            7,
            15
        };
        // Messages pair with the day offsets above by index, so both arrays must stay the same
        // length.
        string[] array2 = new string[]
        {
            "😱Your climber is freezing! Come and defy the toughest mountain with him! ❄️",
            "😱Your climber is freezing! Come and defy the toughest mountain with him! ❄️",
            "🤧Your climber has been freezing for a week. Climb the most hasardous peak and warm him up! 👊",
            "🧗‍♂️ Your climber has been alone for 2 weeks. Come back and open your free gift! 👊"
        };
        for (int i = 0; i < array.Length; i++) {
        }
    }
}
public partial class Hammer : global::UnityEngine.MonoBehaviour
{
    public event global::Hammer.HitGroundHandler HitGround;

    public event global::Hammer.HitGemHandler HitGem;

    private void Start() {
    }

    private void Update() {
    }

    private void OnCollisionEnter2D(global::UnityEngine.Collision2D collision) {
        // Only contacts on this object's CircleCollider2D count as ground hits. HitGround has no
        // null check, so a handler must be subscribed before the first such contact.
        if (collision.otherCollider is global::UnityEngine.CircleCollider2D) {
            this.HitGround(collision);
        }
    }

    private void OnTriggerExit2D(global::UnityEngine.Collider2D collider) {
    }
}
public partial class Handle : global::UnityEngine.MonoBehaviour
{
    public void Expand(global::System.Single expandValue) {
        // MeshFilter.mesh gives this filter its own mesh instance, so other objects using the same
        // asset are not reshaped.
        global::UnityEngine.Mesh sharedMesh = this.GetComponentInChildren<global::UnityEngine.MeshFilter>().mesh;
        global::UnityEngine.Vector3[] vertices = sharedMesh.vertices;
        for (int i = 0; i < this.expandIndex.Length; i++) {
            int num = this.expandIndex[i];
            // normalized uses the whole vertex, y included, so the new radius depends on height: a
            // vertex at (1, 1, 0) normalizes to about (0.707, 0.707, 0) and gets x = 0.707 ×
            // expandValue, not expandValue. A vertex at the origin normalizes to zero and stays at
            // the centre.
            global::UnityEngine.Vector3 normalized = vertices[num].normalized;
            ref global::UnityEngine.Vector3 reference = ref vertices[num];
            reference = new global::UnityEngine.Vector3(normalized.x * expandValue, vertices[num].y, normalized.z * expandValue);
        }
        // Mesh.vertices returns a copy, so the edited array only takes effect once it is assigned
        // back here.
        sharedMesh.vertices = vertices;
    }
}
