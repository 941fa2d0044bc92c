public partial class GiftButton : global::UnityEngine.MonoBehaviour
{
    public void SetGiftAvailable(global::System.Boolean giftAvailable) {
        this.iconGiftSmall.SetActive(!giftAvailable);
        this.iconGiftAvailable.SetActive(giftAvailable);
        // The Button and EventTrigger are both disabled while no gift is ready, so taps do
        // nothing.
        this.GetComponent<global::UnityEngine.UI.Button>().enabled = giftAvailable;
        this.GetComponent<global::UnityEngine.EventSystems.EventTrigger>().enabled = giftAvailable;
        this.GetComponentInChildren<global::UnityEngine.UI.Text>(true).gameObject.SetActive(false);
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
        this.Start();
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
        // The defaults are written once, while config_initialized reads false, replacing any
        // stored config_ values and setting levelMode to true.
        if (!global::CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetBool("config_initialized")) {
            global::CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetBool("config_initialized", true);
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
        // Only a scene whose camera has the UIManager (not the selector) has the progress panel.
        if (!pauseStatus && global::UnityEngine.Camera.main.GetComponent<UIManager>()) {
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
        // The major version after the "iPhone OS " prefix is parsed, so "iPhone OS 9.3" gives 9
        // and "iPhone OS 10.3" gives 10. A failed parse returns 0.
        float.TryParse(global::UnityEngine.SystemInfo.operatingSystem.Replace("iPhone OS ", string.Empty).Split('.')[0], out result);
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

public partial class GiftButton
{
    public global::UnityEngine.GameObject iconGiftSmall, iconGiftAvailable;
}
public partial class GiftManager
{
    public static int[] minutesBetweenGifts;
    public static global::System.DateTime lastGiftTime;
    public global::UnityEngine.GameObject buttonGift;
}
public partial class GiftScene
{
    public global::UnityEngine.GameObject gift;
}
public partial class GlobalManager
{
    static global::GlobalManager instance;
    public static int maxLevel, gemsReward, giftAmount = 30, rouletteCost = 200, roundCounter;
    public string[] words;
    public int[] wordReward = { 0, 10, 20, 30, 40, 50, 60 };
    public global::CrossPromoDelegate cpDelegate;
    public static global::CharacterPicker characterPicker;
    public static bool showSub, loadedIAP, loadedConfig;
}
public partial class Hammer
{
    public delegate void HitGroundHandler(global::UnityEngine.Collision2D collision);
    public delegate void HitGemHandler(global::UnityEngine.GameObject gem);
    public global::UnityEngine.Collider2D trigger;
}
public partial class Handle
{
    public int[] expandIndex = new int[0];
}
public partial class GiftManager
{
    private void Start() {
        int num = global::UnityEngine.Mathf.Min(global::CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt("giftsCount"), GiftManager.minutesBetweenGifts.Length - 1);
        global::System.DateTime t = global::System.DateTime.FromFileTime(global::CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetLong("lastGiftTime")).AddMinutes((double)GiftManager.minutesBetweenGifts[num]);
        this.buttonGift.GetComponent<global::GiftButton>().SetGiftAvailable(t <= global::System.DateTime.Now);
    }
}
