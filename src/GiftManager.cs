/*
 * Tracks when the next gift is due from two stored prefs, the last gift time and the gifts count,
 * and shows the result on buttonGift's GiftButton. OnGiftMessage records a claimed gift, then
 * reruns Start to refresh the button.
 */
using System;
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;

public partial class GiftManager : MonoBehaviour
{
    static GiftManager() {
        GiftManager.minutesBetweenGifts = new int[] { 480, 480, 480, 480, 480, 480, 480, 480, 480 };
    }

    private void OnGiftMessage() {
        GiftManager.lastGiftTime = DateTime.Now;
        ObscuredPrefs.SetLong("lastGiftTime", GiftManager.lastGiftTime.ToFileTime());
        ObscuredPrefs.SetInt("giftsCount", ObscuredPrefs.GetInt("giftsCount") + 1);
        // The new last time puts the next gift 480 minutes ahead, so Start turns the button
        // unavailable.
        Start();
    }

    public static void ScheduleNotification() {
        int giftIndex = Mathf.Min(ObscuredPrefs.GetInt("giftsCount"), GiftManager.minutesBetweenGifts.Length - 1);
        int minutes = GiftManager.minutesBetweenGifts[giftIndex];
        DateTime t = DateTime.FromFileTime(ObscuredPrefs.GetLong("lastGiftTime")).AddMinutes(minutes);
        if (t > DateTime.Now) {
        }
    }

    private void ResetTutorial() {
        buttonGift.GetComponent<Animator>().SetTrigger("shake");
    }
}

public partial class GiftManager
{
    public static int[] minutesBetweenGifts;
    public static DateTime lastGiftTime;
    public GameObject buttonGift;
}

public partial class GiftManager
{
    private void Start() {
        // The count is clamped to the table's last entry, so with nine entries a count of 12 uses
        // index 8.
        int giftIndex = Mathf.Min(ObscuredPrefs.GetInt("giftsCount"), GiftManager.minutesBetweenGifts.Length - 1);
        DateTime t = DateTime.FromFileTime(ObscuredPrefs.GetLong("lastGiftTime")).AddMinutes(GiftManager.minutesBetweenGifts[giftIndex]);
        // Ready once the last gift time plus that wait is not later than now.
        buttonGift.GetComponent<GiftButton>().SetGiftAvailable(t <= DateTime.Now);
    }
}
