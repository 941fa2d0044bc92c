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
