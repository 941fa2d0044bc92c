/*
 * Acts as a persistent game-wide singleton. GetInstance builds it from a Resources prefab on first
 * use and keeps it alive across scene loads. Awake seeds saved ObscuredPrefs values: a starting
 * level, a block of config_ defaults written once, and a one-time padding of the stored characters
 * string. Start then sets per-launch flags, the frame rate and the volume. The ad callbacks queue
 * a reload by method name after two seconds, and a failed or dismissed "revive" rewarded ad can
 * send the UI back to its start screen.
 */
using System.Collections;
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;

public partial class GlobalManager : MonoBehaviour
{
    /// <summary>
    /// Static field initializers run before this body, so giftAmount is already 30 here and
    /// gemsReward becomes 30.
    /// </summary>
    static GlobalManager() {
        GlobalManager.maxLevel = 50;
        GlobalManager.gemsReward = GlobalManager.giftAmount;
    }

    public static GlobalManager GetInstance() {
        // Unity's Object bool test is false for both null and a destroyed object, so a destroyed
        // instance is rebuilt on the next call.
        if (!GlobalManager.instance) {
            Debug.Log("creating singleton instance____________++++++");
            Debug.Log("======================================================= avail chars: " + ObscuredPrefs.GetString("characters"));
            // A prefab named GlobalManager with this component must be loadable from a Resources
            // folder. Instantiating the component clones its whole GameObject, so sibling
            // components such as SfxModule come along.
            GlobalManager.instance = (GlobalManager)Object.Instantiate(Resources.Load("GlobalManager", typeof(GlobalManager)));
            // This keeps the clone through scene changes, so every later call returns the same
            // object instead of building another.
            Object.DontDestroyOnLoad(GlobalManager.instance);
        }
        return GlobalManager.instance;
    }

    private void Awake() {
        // There are sixteen entries of four to six letters, and they are rebuilt on every Awake.
        words = new string[]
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
        // A stored level of 0, which is also what a missing key reads as, is raised to 1.
        if (ObscuredPrefs.GetInt("level") == 0) {
            ObscuredPrefs.SetInt("level", 1);
        }
        // The defaults are written once, while config_initialized reads false, replacing any
        // stored config_ values and setting levelMode to true.
        if (!ObscuredPrefs.GetBool("config_initialized")) {
            ObscuredPrefs.SetBool("config_initialized", true);
            ObscuredPrefs.SetInt("config_roundsBeforeRate", 5);
            ObscuredPrefs.SetInt("config_timeBeforeRate", 600);
            ObscuredPrefs.SetInt("config_timeBetweenInterstitials", 35);
            ObscuredPrefs.SetInt("config_roundsBeforeInterstitial", 2);
            ObscuredPrefs.SetInt("config_notificationAfterDays", 3);
            ObscuredPrefs.SetInt("config_amplitude_users", 100);
            ObscuredPrefs.SetBool("config_trackAmplitude", true);
            ObscuredPrefs.SetBool("config_showNoAdsBanner", false);
            ObscuredPrefs.SetBool("config_banners", true);
            ObscuredPrefs.SetBool("config_interstitialAtLaunch", false);
            ObscuredPrefs.SetBool("config_interstitialOnPlayAgain", true);
            // rouletteCost is 200 at this point, so that is the value stored.
            ObscuredPrefs.SetInt("config_ad_frequency_ABtest_users", GlobalManager.rouletteCost);
            ObscuredPrefs.SetInt("config_level_progression_before_ad", 20);
            ObscuredPrefs.SetBool("config_RVUsers", false);
            ObscuredPrefs.SetBool("config_75gems", false);
            ObscuredPrefs.SetBool("config_levels_5short", false);
            ObscuredPrefs.SetBool("config_infinite_omc", false);
            ObscuredPrefs.SetBool("config_pandas", false);
            ObscuredPrefs.SetBool("config_sub", false);
            GlobalManager.SetLevelMode(true);
        }
        // The newVersion flag makes this migration run once, whatever the characters string holds
        // at the time.
        if (!ObscuredPrefs.GetBool("newVersion")) {
            ObscuredPrefs.SetBool("newVersion", true);
            string characters = ObscuredPrefs.GetString("characters");
            // Only strings longer than 15 characters are padded. Each insert at index 12 pushes
            // the earlier zeros right, so the net effect is "000" at indices 12 to 14, and a
            // 16-character string becomes 19 characters. Shorter strings are left alone, and
            // because the flag is already set they are never padded later.
            if (characters.Length > 15) {
                characters = characters.Insert(12, "0");
                characters = characters.Insert(12, "0");
                characters = characters.Insert(12, "0");
                ObscuredPrefs.SetString("characters", characters);
            }
        }
    }

    private void Start() {
        cpDelegate = new CrossPromoDelegate();
        // Start runs after Awake, so this overrides the true that Awake writes on first launch,
        // and it does so on every launch.
        ObscuredPrefs.SetBool("config_trackAmplitude", false);
        ObscuredPrefs.SetBool("noVibro", true);
        Application.targetFrameRate = 60;
        // The saved volume is applied only once "hits" is above zero; before that the listener
        // keeps its current volume.
        if (ObscuredPrefs.GetInt("hits") > 0) {
            AudioListener.volume = ObscuredPrefs.GetFloat("vol");
        }
    }

    /// <summary>
    /// The coroutine waits one frame and ends without reading the request.
    /// </summary>
    private IEnumerator WaitForRequest(WWW www) {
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

    /// <summary>
    /// Being static, this can be called before any instance exists, as Awake does while seeding
    /// defaults.
    /// </summary>
    public static void SetLevelMode(bool levelMode) {
        ObscuredPrefs.SetBool("levelMode", levelMode);
    }

    private void OnInterstitialLoaded(string adUnitId) {
        Debug.Log("!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!! interstitial loaded");
    }

    private void OnInterstitialFailed(string adUnitId, int errorCode) {
        Debug.Log("!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!! interstitial failed, error code: " + errorCode);
        // Invoke finds the method by its name string, so renaming LoadInterstitial would stop
        // these delayed reloads.
        Invoke("LoadInterstitial", 2f);
    }

    private void InterstitialFailedToDisplay(string adUnitId, int errorCode) {
        Invoke("LoadInterstitial", 2f);
    }

    private void OnInterstitialDismissed(string adUnitId) {
        Invoke("LoadInterstitial", 2f);
    }

    private void OnRewardedAdLoadedEvent(string adUnitId) {
        Debug.Log("Rewarded loaded, MAX");
    }

    private void OnRewardedAdDismissedEvent(string adUnitId) {
        Debug.Log("Rewarded dismissed, MAX");
        Invoke("LoadRewardedAd", 2f);
        // Going back to start happens only for a revive reward when the main camera's LevelManager
        // has not set secondChanceReceived. This line expects the main camera to carry both
        // LevelManager and UIManager.
        if (ObscuredPrefs.GetString("adReward") == "revive" && !Camera.main.GetComponent<LevelManager>().secondChanceReceived) {
            Camera.main.GetComponent<UIManager>().GoToStart();
        }
    }

    private void OnRewardedAdFailedEvent(string adUnitId, int errorCode) {
        Debug.Log("Rewarded failed to load, MAX");
        Invoke("LoadRewardedAd", 2f);
    }

    private void RewardedAdFailedToDisplayEvent(string adUnitId, int errorCode) {
        Debug.Log("Rewarded failed to display, MAX");
        Invoke("LoadRewardedAd", 2f);
        // Unlike a dismissal, a display failure for a revive reward returns to start without
        // checking secondChanceReceived.
        if (ObscuredPrefs.GetString("adReward") == "revive") {
            Camera.main.GetComponent<UIManager>().GoToStart();
        }
    }

    private void OnApplicationPause(bool pauseStatus) {
        // Only a scene whose camera has the UIManager (not the selector) has the progress panel.
        if (!pauseStatus && Camera.main.GetComponent<UIManager>()) {
            Camera.main.GetComponent<UIManager>().progressPanel.SetActive(false);
        }
    }

    private void ClearLocalNotifications() {
    }

    public void OnReceiveReward(string adUnitId, MaxSdkBase.Reward reward) {
    }

    public void HandleOnBannerLoaded(object sender, System.EventArgs args) {
    }

    public static void ShowBanner() {
    }

    public static void ShowRewarded() {
    }

    public static void HideBanner() {
    }

    /// <summary>
    /// Each read calls GetInstance, so it can create the singleton, and it then looks the component
    /// up again on that object.
    /// </summary>
    public static SfxModule sfx {
        get {
            return GlobalManager.GetInstance().GetComponent<SfxModule>();
        }
    }

    public static Purchaser purchaser {
        get {
            return GlobalManager.GetInstance().GetComponent<Purchaser>();
        }
    }

    private void OnFBInitComplete() {
    }

    private void OnHideUnity(bool isGameShown) {
    }

    public static float GetIOSVersion() {
        float result = -1f;
        // The major version after the "iPhone OS " prefix is parsed, so "iPhone OS 9.3" gives 9
        // and "iPhone OS 10.3" gives 10. A failed parse returns 0.
        float.TryParse(SystemInfo.operatingSystem.Replace("iPhone OS ", string.Empty).Split('.')[0], out result);
        return result;
    }

    private void ScheduleComeBackNotifications() {
        int[] days = new int[]
        {
            1,
            3,
            7,
            15
        };
        // messages[i] pairs with days[i], and both arrays hold four entries.
        string[] messages = new string[]
        {
            "😱Your climber is freezing! Come and defy the toughest mountain with him! ❄️",
            "😱Your climber is freezing! Come and defy the toughest mountain with him! ❄️",
            "🤧Your climber has been freezing for a week. Climb the most hasardous peak and warm him up! 👊",
            "🧗‍♂️ Your climber has been alone for 2 weeks. Come back and open your free gift! 👊"
        };
        for (int i = 0; i < days.Length; i++) {
        }
    }
}

public partial class GlobalManager
{
    /// <summary>
    /// Only GetInstance assigns this field.
    /// </summary>
    static GlobalManager instance;
    /// <summary>
    /// Only giftAmount and rouletteCost have initializers here. maxLevel and gemsReward are set in
    /// the static constructor, and roundCounter starts at 0.
    /// </summary>
    public static int maxLevel, gemsReward, giftAmount = 30, rouletteCost = 200, roundCounter;
    public string[] words;
    /// <summary>
    /// There are seven values running from 0 to 60 in steps of 10, and index 0 gives 0.
    /// </summary>
    public int[] wordReward = { 0, 10, 20, 30, 40, 50, 60 };
    public CrossPromoDelegate cpDelegate;
    public static CharacterPicker characterPicker;
    public static bool showSub, loadedIAP, loadedConfig;
}
