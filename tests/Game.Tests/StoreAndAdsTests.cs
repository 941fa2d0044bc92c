/*
 * Checks the purchase and ad flows of GamePlayScene and AdsScene through StandInStore and
 * admob.Admob, using host commands and the store's grant calls. Declined purchases must open and
 * then close the progress panel without granting anything. Granted purchases set prefs, unlock
 * characters and send analytics events. LoadWith makes a test's setup run before the scene loads,
 * so start-up sees the receipts and prefs it leaves behind.
 */
using System.Collections.Generic;
using CodeStage.AntiCheat.ObscuredTypes;
using Host;
using UnityEngine;
using UnityEngine.Purchasing;
using Xunit;

// Store and ads through their stand-ins, driven through the host's commands.
[Collection("engine")]
public class StoreAndAdsTests
{
    static string Run(string line) => Commands.Execute(line);
    static UIManager UI => Commands.Obj("MainCamera").GetComponent<UIManager>();
    static bool PanelOpen => UI.progressPanel.activeSelf;
    static bool Logged(string line) => EngineHost.Log.Exists(l => l.Contains(line));
    static bool Char(int i) => CharacterPicker.IsCharacterAvailable(i);

    /// <summary>
    /// The two frames after the load give the store time to initialise before the test goes on.
    /// </summary>
    static void LoadWith(System.Action before)
    {
        TestWorld.Fresh();
        before();
        EngineHost.LoadSceneNow("GamePlayScene");
        EngineHost.RunFrames(2);
    }

    [Fact]
    public void Unpaid_PanelOpensAndClosesOnTheStoreAnswer_NothingGranted()
    {
        TestWorld.Fresh();
        EngineHost.LoadSceneNow("GamePlayScene"); // built, no frame yet: the store is not initialised
        Run("call MainCamera UIManager OnRestorePurchases");
        // Before any frame has run, restoring purchases only logs that the store is not
        // initialised, and no price is known yet.
        Assert.True(Logged("RestorePurchases FAIL. Not initialized."));
        Assert.False(PanelOpen);
        Assert.Null(GlobalManager.purchaser.GetProductCost(Purchaser.kProductIDNoAds));

        EngineHost.RunFrames(2);
        // The first two characters of the reply are dropped before the price is compared.
        Assert.Equal("$0.99", Run("call GlobalManager(Clone) Purchaser GetProductCost " + Purchaser.kProductIDNoAds)[2..]);
        Assert.Null(GlobalManager.purchaser.GetProductCost("unknown.product"));
        var bought = new List<string>();
        GlobalManager.purchaser.BoughtEvent += id => bought.Add(id);

        Run("call MainCamera UIManager OnBuyNoAds");
        Assert.True(PanelOpen);
        GlobalManager.purchaser.objToHide = new GameObject("Other"); // the panel now closes only through OnPurchaseFinished
        Run("frames 1");
        Assert.False(PanelOpen);
        Run("call MainCamera UIManager OnBuySub");
        Assert.True(PanelOpen);
        Run("frames 1");
        Assert.False(PanelOpen);
        // Each declined purchase raises BoughtEvent once with a null id, so two attempts record
        // two nulls.
        Assert.Equal(new string[] { null, null }, bought);
        Assert.False(GlobalManager.purchaser.buyingNoAdsFromBanner);

        Run("call MainCamera UIManager OnBuyNoAdsBanner"); // a product the store does not know: closed at once
        Assert.False(PanelOpen);
        Assert.True(GlobalManager.purchaser.buyingNoAdsFromBanner);
        Assert.False(ObscuredPrefs.GetBool("noads") || ObscuredPrefs.GetBool("sub") || Char(12));
    }

    [Fact]
    public void Paid_NoAdsBannerAndSubscription_AndSubscriptionAtStartUp()
    {
        TestWorld.Load("GamePlayScene");
        // The event list is cleared and tracking is turned on, so only the two purchases that
        // follow are recorded, in their order.
        Amplitude.Instance.StandInEvents.Clear();
        ObscuredPrefs.SetBool("config_trackAmplitude", true);
        UI.bannerNoAds.SetActive(true);
        Run("call MainCamera UIManager OnBuyNoAds");
        StandInStore.GrantPurchase(Purchaser.kProductIDNoAds);
        Assert.True(ObscuredPrefs.GetBool("noads"));
        Assert.False(UI.bannerNoAds.activeSelf || PanelOpen);
        Run("call MainCamera UIManager OnBuyNoAdsBanner");
        StandInStore.GrantPurchase(Purchaser.kProductIDNoAdsBanner);
        Assert.Equal(new[] { "premium_bought", "premium_banner_bought" }, Amplitude.Instance.StandInEvents);

        UI.panelSubscription.SetActive(true);
        // The subscription grant unlocks characters 12 to 14, sets the sub flag, gives three
        // revives, shows the shield icon and closes the subscription panel.
        StandInStore.GrantPurchase(Purchaser.kProductIDSub);
        Assert.True(Char(12) && Char(13) && Char(14) && ObscuredPrefs.GetBool("sub"));
        Assert.Equal(3, Commands.Obj("MainCamera").GetComponent<LevelManager>().revives);
        Assert.True(UI.iconShield.activeSelf);
        Assert.False(UI.panelSubscription.activeSelf);

        LoadWith(() => StandInStore.GrantPurchase(Purchaser.kProductIDSub)); // bought earlier: the receipt is there
        Assert.True(ObscuredPrefs.GetBool("sub") && ObscuredPrefs.GetBool("noads") && Char(14));

        // A sub flag saved without a receipt is dropped at launch: wasSub is set and characters 12
        // to 14 are locked again, while character 11 stays unlocked.
        LoadWith(() => { ObscuredPrefs.SetBool("sub", true); ObscuredPrefs.SetString("characters", new string('1', 35)); });
        Assert.True(ObscuredPrefs.GetBool("wasSub"));
        Assert.False(ObscuredPrefs.GetBool("sub") || Char(12) || Char(13) || Char(14));
        Assert.True(Char(11));
    }

    [Fact]
    public void Admob_BannerAndInterstitials()
    {
        TestWorld.Load("AdsScene");
        var ad = admob.Admob.Instance();
        // The AdManager on the scene object must be the same instance as the static
        // AdManager.Instance.
        Assert.Same(Commands.Obj("AdManager").GetComponent<AdManager>(), AdManager.Instance);
        Assert.Equal(("stand-in-banner-id", "stand-in-interstitial-id", true), (ad.bannerId, ad.interstitialId, ad.interstitialReady));
        Run("call ButtonBanner Button StandInClick");
        Assert.True(ad.bannerShown);
        Run("call ButtonHideBanner Button StandInClick");
        Assert.False(ad.bannerShown);

        Run("call ButtonInterstitial Button StandInClick"); // shows, then loads the next
        Assert.Equal((1, true), (ad.interstitialsShown, ad.interstitialReady));
        Run("call AdManager AdManager ShowInterstitial");
        Run("call AdManager AdManager ShowInterstitial"); // none ready: nothing shown
        Assert.Equal((2, false), (ad.interstitialsShown, ad.interstitialReady));

        ad.loadInterstitial();
        // Each row sets NumberOfRestarts, clicks restart, then checks the stored count and the
        // total number of interstitials: from 5 the count reads 0 and no ad shows, from 2 it stays
        // 2 with no ad, and from 3 it stays 3 and one ad shows.
        foreach (var (stored, after, shown) in new[] { (5, 0, 2), (2, 2, 2), (3, 3, 3) })
        {
            Run("pref set NumberOfRestarts " + stored);
            Run("call ButtonRestart Button StandInClick");
            Assert.Equal((after, shown), (PlayerPrefs.GetInt("NumberOfRestarts"), ad.interstitialsShown));
        }
    }

    [Fact]
    public void AdCallbacksStayUnregistered_PauseFalseClosesTheProgressPanel()
    {
        TestWorld.Load("GamePlayScene");
        // In GamePlayScene, asking for a banner for 30 frames logs no ad SDK call and shows no
        // banner.
        GlobalManager.ShowBanner();
        Run("frames 30");
        Assert.False(Logged("[admob]") || Logged("[MaxSdk]") || admob.Admob.Instance().bannerShown);

        Run("call MainCamera UIManager OnRestorePurchases");
        // Once the store is up, restoring purchases reports that the platform does not support it.
        // Pausing opens the progress panel and resuming closes it.
        Assert.True(Logged("RestorePurchases FAIL. Not supported on this platform."));
        Run("pause true");
        Assert.True(PanelOpen);
        Run("pause false");
        Assert.False(PanelOpen);
    }
}
