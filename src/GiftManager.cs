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

public partial class GiftManager
{
    public static int[] minutesBetweenGifts;
    public static global::System.DateTime lastGiftTime;
    public global::UnityEngine.GameObject buttonGift;
}

public partial class GiftManager
{
    private void Start() {
        int num = global::UnityEngine.Mathf.Min(global::CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt("giftsCount"), GiftManager.minutesBetweenGifts.Length - 1);
        global::System.DateTime t = global::System.DateTime.FromFileTime(global::CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetLong("lastGiftTime")).AddMinutes((double)GiftManager.minutesBetweenGifts[num]);
        this.buttonGift.GetComponent<global::GiftButton>().SetGiftAvailable(t <= global::System.DateTime.Now);
    }
}
