/*
 * Drives GamePlayScene's start-up and menu handlers through host commands and checks the results
 * in ObscuredPrefs and on the UIManager of MainCamera. Each test resets the world and may seed
 * prefs before loading the scene, so the launch code reads the seeded values. Delayed effects are
 * checked by advancing the host clock past their delay with RunSeconds. UI and Gems resolve again
 * on every access, so after a scene reload they read the new camera and the current balance.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using CodeStage.AntiCheat.ObscuredTypes;
using Host;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// Launch and menus of GamePlayScene, driven as the host does.
[Collection("engine")]
public class LaunchAndMenuTests
{
    static string Run(string line) => Commands.Execute(line);
    static GameObject Obj(string name) => Commands.Obj(name);
    static UIManager UI => Obj("MainCamera").GetComponent<UIManager>();
    static int Gems => ObscuredPrefs.GetInt("gems");

    /// <summary>
    /// The tutorial flag is set before the optional callback, so a test can still override it, and
    /// both run before the load, so start-up takes the returning-player path with those values.
    /// </summary>
    static void LoadReturning(Action prefs = null)
    {
        TestWorld.Fresh();
        ObscuredPrefs.SetBool("tutorialFinished", true);
        prefs?.Invoke();
        Run("load GamePlayScene");
    }

    [Fact]
    public void Launch_SingletonConfigMigrationAndUnpaidStore()
    {
        TestWorld.Fresh();
        ObscuredPrefs.SetString("characters", "1111111111111111111111");
        Run("load GamePlayScene");
        // Loading twice and then finding a single GlobalManager(Clone) shows the manager is
        // created only once across loads.
        Run("load GamePlayScene");
        Assert.Single(EngineHost.AllSceneObjects(), g => g.name == "GlobalManager(Clone)");
        Assert.Equal(1, ObscuredPrefs.GetInt("level"));
        Assert.Equal(5, ObscuredPrefs.GetInt("config_roundsBeforeRate"));
        Assert.False(ObscuredPrefs.GetBool("config_trackAmplitude"));
        Assert.True(ObscuredPrefs.GetBool("noVibro"));
        // The test expects the 22-character string to come back 25 characters long, with "000"
        // inserted at index 12.
        Assert.Equal("1111111111110001111111111", ObscuredPrefs.GetString("characters"));
        Assert.Equal("$4.99", ObscuredPrefs.GetString("subPrice"));
        Assert.False(ObscuredPrefs.GetBool("noads"));
        Assert.True(GlobalManager.loadedIAP);

        // The defaults are written once: a later launch keeps the player's endless mode.
        ObscuredPrefs.SetBool("levelMode", false);
        // Destroying the manager makes the next load create it again and run its start-up again;
        // levelMode staying false shows the defaults are not written a second time.
        UnityEngine.Object.DestroyImmediate(GlobalManager.GetInstance().gameObject);
        Run("load GamePlayScene");
        Assert.False(ObscuredPrefs.GetBool("levelMode"));

        // With the config loaded and the loading screen up, the store's answer starts the game.
        TestWorld.Fresh();
        GlobalManager.loadedConfig = true;
        Run("load GamePlayScene");
        UI.loadingScreen.SetActive(true);
        var level = Obj("MainCamera").GetComponent<LevelManager>();
        // The LevelManager is switched off here so that the store's answer is the only thing that
        // can switch it back on.
        level.enabled = false;
        UnityEngine.Purchasing.StandInStore.Reset();
        // Resetting the store and clearing the private static m_StoreController through reflection
        // makes InitializePurchasing start over, and the one frame after it lets the store answer.
        typeof(Purchaser).GetField("m_StoreController", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).SetValue(null, null);
        GlobalManager.purchaser.InitializePurchasing();
        EngineHost.Frame();
        Assert.False(UI.loadingScreen.activeSelf);
        Assert.True(level.enabled);
    }

    [Fact]
    public void FirstLaunch_GivesGemsTutorialAndSound_FirstReleaseFinishesTutorial()
    {
        TestWorld.Load("GamePlayScene");
        Assert.Equal(50, Gems);
        Assert.True(UI.tutorHand.activeSelf);
        // The sound checks come after 1.1 seconds, so the volume has finished settling at 1 before
        // it is read.
        EngineHost.RunSeconds(1.1f);
        Assert.Equal(1f, AudioListener.volume);
        Assert.Equal(1f, ObscuredPrefs.GetFloat("vol"));
        Assert.True(UI.buttonInsta);
        Assert.False(UI.buttonFacebook);
        Assert.True(UI.letterChallenge.activeSelf);
        // On a first launch a single click is enough to set tutorialFinished.
        Run("click");
        Assert.True(ObscuredPrefs.GetBool("tutorialFinished"));
    }

    [Fact]
    public void LaterLaunch_FadesLogoIn_OffersFacebookAfterInstagram_HidesChallengeWithinADay()
    {
        // Because clickedInsta is already set, Facebook is offered instead of Instagram, and a
        // word time of now keeps the letter challenge hidden.
        LoadReturning(() => { ObscuredPrefs.SetBool("clickedInsta", true); ObscuredPrefs.SetLong("lastWordTime", DateTime.Now.ToFileTime()); });
        // The logo starts fully transparent and reaches an alpha of 1 within 3.1 seconds.
        Assert.Equal(0f, UI.logo.GetComponent<Image>().color.a);
        Assert.False(UI.scoreText.activeSelf || UI.bestText.activeSelf || UI.panelShield.activeSelf || UI.tutorHand.activeSelf);
        EngineHost.RunSeconds(3.1f);
        Assert.Equal(1f, UI.logo.GetComponent<Image>().color.a);
        Assert.False(UI.buttonInsta);
        Assert.True(UI.buttonFacebook);
        Assert.False(UI.letterChallenge.activeSelf);
    }

    [Fact]
    public void Settings_BlurPauseMuteVibroAndClose()
    {
        LoadReturning();
        Run("call MainCamera UIManager OnSettings");
        // After 0.6 seconds the blur is complete and the game is paused: timeScale is 0 and
        // LevelManager is disabled.
        EngineHost.RunSeconds(0.6f);
        Assert.Equal(1f, Obj("MainCamera").GetComponent<SuperBlur.mYSuperBlur>().interpolation);
        Assert.Equal(0f, Time.timeScale);
        Assert.False(Obj("MainCamera").GetComponent<LevelManager>().enabled);
        Assert.True(UI.panelSettings.activeSelf);
        Run("call MainCamera UIManager OnMute");
        EngineHost.RunSeconds(1.1f);
        Assert.Equal(0f, AudioListener.volume);
        Assert.Equal(0f, ObscuredPrefs.GetFloat("vol"));
        // noVibro defaults to true at launch, as the first test shows, so one OnVibro call turns
        // it off.
        Run("call MainCamera UIManager OnVibro");
        Assert.False(ObscuredPrefs.GetBool("noVibro"));
        // Closing the settings undoes the pause and brings back the start panel and the logo.
        Run("call MainCamera UIManager OnCloseSettings");
        Assert.Equal(1f, Time.timeScale);
        Assert.True(UI.panelStart.activeSelf && UI.logo.activeSelf);
        Assert.True(Obj("MainCamera").GetComponent<LevelManager>().enabled);
    }

    [Fact]
    public void Gift_AvailableCollectedOneGemAtATime_ThenWaits()
    {
        LoadReturning();
        var button = Obj("buttonGift").GetComponent<GiftButton>();
        Assert.True(button.iconGiftAvailable.activeSelf);
        Run("call MainCamera UIManager OnGift");
        Assert.True(UI.giftScene.activeSelf && UI.panelGift.activeSelf);
        int before = Gems;
        // The counter and the icons change at once, but the 30 gems arrive gradually: part of them
        // after 2.5 seconds and all of them by 5.5 seconds.
        Run("call MainCamera UIManager OnCollectGift 30");
        Assert.Equal(1, ObscuredPrefs.GetInt("giftsCount"));
        Assert.False(button.iconGiftAvailable.activeSelf);
        Assert.True(button.iconGiftSmall.activeSelf);
        Assert.DoesNotContain(EngineHost.Log, l => l.Contains("Exception"));
        EngineHost.RunSeconds(2.5f);
        Assert.InRange(Gems - before, 1, 29);
        EngineHost.RunSeconds(3);
        Assert.Equal(before + 30, Gems);
    }

    [Fact]
    public void Instagram_SavesAtOnce_OpensUrl_RewardsTwoSecondsLater()
    {
        LoadReturning();
        int before = Gems;
        // clickedInsta is saved before the URL opens; the 50 gems come only after the two-second
        // delay.
        Run("call MainCamera UIManager OnInstagram");
        Assert.True(ObscuredPrefs.GetBool("clickedInsta"));
        Assert.Contains(EngineHost.Log, l => l.Contains("[Application.OpenURL] instagram://"));
        EngineHost.RunSeconds(2.1f);
        Assert.Equal(before + 50, Gems);
        Assert.False(UI.buttonInsta);
    }

    [Fact]
    public void SetLevelAcceptsOnlyOneToMaxLevel_SwitchModeSwapsBestScores()
    {
        LoadReturning(() => { ObscuredPrefs.SetInt("bestScore", 40); ObscuredPrefs.SetBool("config_initialized", true); });
        UI.panelSettings.SetActive(true);
        var input = Obj("levelInput").GetComponent<InputField>();
        // Empty text, text that is not a number, 0 and 51 are all rejected, so neither the level
        // nor bestScore changes.
        foreach (var bad in new[] { "", "abc", "0", "51" })
        {
            input.text = bad;
            Run("call MainCamera UIManager SetLevel buttonSetLevel");
        }
        Assert.Equal(1, ObscuredPrefs.GetInt("level"));
        Assert.Equal(40, ObscuredPrefs.GetInt("bestScore"));
        // Accepting 7 sets the level, moves the best score of 40 to bestScoreEndless and resets
        // bestScore to 0.
        input.text = "7";
        Run("call MainCamera UIManager SetLevel buttonSetLevel");
        Assert.Equal(7, ObscuredPrefs.GetInt("level"));
        Assert.Equal(0, ObscuredPrefs.GetInt("bestScore"));
        Assert.Equal(40, ObscuredPrefs.GetInt("bestScoreEndless"));

        ObscuredPrefs.SetInt("bestScore", 12);
        ObscuredPrefs.SetInt("bestScoreEndless", 99);
        // OnSwitchMode turns levelMode off and swaps the endless best (99) into bestScore.
        Run("call MainCamera UIManager OnSwitchMode");
        Assert.False(ObscuredPrefs.GetBool("levelMode"));
        Assert.Equal(99, ObscuredPrefs.GetInt("bestScore"));
        // The camera reference is held across the wait, so after 1.2 seconds Unity's overloaded
        // bool shows the old camera destroyed and a new MainCamera built by the reload.
        var camera = Obj("MainCamera");
        EngineHost.RunSeconds(1.2f);
        Assert.False(camera);
        Assert.True(Obj("MainCamera"));
    }

    [Fact]
    public void ShareScreenshot_SoundsOnFreeSources()
    {
        LoadReturning();
        var level = Obj("MainCamera").GetComponent<LevelManager>();
        // An 8x8 texture gives OnShare something to write out, and the saved score of 33 must
        // appear in the share text.
        level.screenShotTex = new Texture2D(8, 8);
        ObscuredPrefs.SetInt("score", 33);
        Run("call MainCamera UIManager OnShare");
        string path = Application.persistentDataPath + "/screenshot.png";
        // Only the first four bytes of the written file are compared.
        Assert.Equal(new byte[] { 137, 80, 78, 71 }, File.ReadAllBytes(path).Take(4));
        var share = Obj("MainCamera").GetComponent<NativeShare>();
        Assert.Contains("I got 33", share.lastText);
        Assert.Equal(path, share.lastPath);

        var sfx = GlobalManager.sfx;
        // The sources are counted before the two sounds. The second sound finds the first source
        // still playing, so the end count is at least two, and it does not grow when enough
        // sources already exist.
        int sources = sfx.GetComponents<AudioSource>().Length;
        Run("call MainCamera UIManager OnButtonDown");
        var first = sfx.GetComponents<AudioSource>().First(s => s.isPlaying);
        Assert.Equal("buttonDown", first.clip.name);
        Run("call MainCamera UIManager OnButtonUp");
        Assert.Equal(Math.Max(sources, 2), sfx.GetComponents<AudioSource>().Length);
        // PlaySound looks the name up by key, so an unknown sound throws KeyNotFoundException
        // instead of failing quietly.
        Assert.Throws<KeyNotFoundException>(() => sfx.PlaySound("noSuchSound"));
    }

    [Fact]
    public void SubscriptionScreen_FromStoreAndFromSettingsFlag()
    {
        LoadReturning();
        EngineHost.Frame();
        // When the price is passed in directly, the button text offers the trial.
        UI.ShowSubscriptionScreen("$4.99");
        Assert.Equal("3 days free trial then $4.99/ week", UI.panelSubscription.GetComponent<SubscriptionPan>().buttonText.text);
        Run("call MainCamera UIManager OnCloseSub");
        Assert.False(UI.panelSubscription.activeSelf);

        // The showSub flag is read and cleared during the load; opening the panel this way gives a
        // button text without the trial wording.
        GlobalManager.showSub = true;
        Run("load GamePlayScene");
        Assert.False(GlobalManager.showSub);
        Assert.True(UI.panelSubscription.activeSelf);
        Assert.Equal("$4.99/ week", UI.panelSubscription.GetComponent<SubscriptionPan>().buttonText.text);
    }
}
