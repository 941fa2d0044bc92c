/*
 * Drives the character selector of CharSelectorScene through host commands and mouse drags, and
 * reads the results back through ObscuredPrefs, Canvas texts and the spawned CharModel objects.
 * Load seeds the current character, gems, unlock string and subscription config before loading, so
 * the picker builds its wheels from those values. The picker keeps its selection in buyCharIndex,
 * and OnChooseChar copies it to currentCharacter. Achievements are reported directly and feed both
 * the unlock string and the progress bar.
 */
using System;
using System.Linq;
using CodeStage.AntiCheat.ObscuredTypes;
using Host;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.UI;
using Xunit;

// Character selection and achievements, driven through the host's commands.
[Collection("engine")]
public class SelectorTests
{
    static string Run(string line) => Commands.Execute(line);
    static GameObject O(string path) => Commands.Obj(path);
    static string Text(string path) => O(path).GetComponent<Text>().text;
    static int Pref(string key) => ObscuredPrefs.GetInt(key);
    static bool Char(int i) => CharacterPicker.IsCharacterAvailable(i);
    static bool Active(string button) => O("Canvas/" + button).activeSelf;
    /// <summary>
    /// In these tests the model's red channel is 0.2 for a locked character and 1 for an unlocked
    /// one.
    /// </summary>
    static float Red(string model) => O(model + "(Clone)").GetComponent<MeshRenderer>().material.color.r;

    /// <summary>
    /// The single sub flag sets both config_initialized and config_sub, so the VIP paths are tested
    /// with the config marked as loaded.
    /// </summary>
    static void Load(int current, int gems = 0, string chars = "", bool sub = false)
    {
        TestWorld.Fresh();
        ObscuredPrefs.SetInt("currentCharacter", current);
        ObscuredPrefs.SetInt("gems", gems);
        ObscuredPrefs.SetString("characters", chars);
        ObscuredPrefs.SetBool("config_initialized", sub);
        ObscuredPrefs.SetBool("config_sub", sub);
        Run("load CharSelectorScene");
    }

    /// <summary>
    /// Presses at x 500, moves half and then all of dx with one frame between steps, and waits 200
    /// frames after the release so the wheel can coast and snap.
    /// </summary>
    static void Drag(int dx)
    {
        foreach (var l in new[] { "mouse down 500 300", "frames 1", $"mouse move {500 + dx / 2} 300", "frames 1", $"mouse move {500 + dx} 300", "frames 1", "mouse up", "frames 200" })
            Run(l);
    }

    [Fact]
    public void GoToSelector_BuildsWheels_TurnsToSavedCharacter_NextPrev()
    {
        TestWorld.Load("GamePlayScene");
        // The 35-character unlock string makes characters 0 and 3 available and locks the rest.
        ObscuredPrefs.SetString("characters", "1001" + new string('0', 31));
        ObscuredPrefs.SetInt("currentCharacter", 3);
        ObscuredPrefs.SetInt("gems", 70);
        Run("call MainCamera UIManager GoToSelector");
        Run("seconds 1");
        Assert.Equal("CharSelectorScene", UnityEngine.SceneManagement.SceneManager.GetActiveScene().name);
        Run("pause false");
        Assert.DoesNotContain(EngineHost.Log, l => l.Contains("Exception"));
        var wheels = O("CharacterPicker").transform;
        // The first wheel holds 12 models and the second holds 7.
        Assert.Equal(new[] { 12, 7 }, new[] { wheels.GetChild(0).childCount, wheels.GetChild(1).childCount });
        Assert.Equal((0.2f, 1f, 1f), (Red("CharModel1"), Red("CharModel3"), Red("CharModel0")));
        var model = O("CharModel3(Clone)").GetComponent<CharacterModel>();
        Assert.False(model.axe.activeSelf || model.handle.activeSelf);
        Assert.Equal(3, Pref("buyCharIndex"));
        Assert.Equal(1.3f, O("CharModel3(Clone)").transform.localScale.x, 3);
        Assert.Equal(("70", "+30", 1), (Text("Canvas/coinText"), Text("Canvas/buttonRewardedAd"), Pref("ach5")));

        // OnNext moves the camera to x 10 within 40 frames and brings model 15 to the front;
        // OnPrev goes back and restores the selection of 3.
        Run("call CharacterPicker CharacterPicker OnNext");
        Run("frames 40");
        Assert.Equal(10f, O("MainCamera").transform.position.x, 3);
        Assert.Equal("Legends", Text("Canvas/wheelTitle"));
        Assert.Equal(1.3f, O("CharModel15(Clone)").transform.localScale.x, 3);
        Run("call CharacterPicker CharacterPicker OnPrev");
        Run("frames 40");
        Assert.Equal((0f, "Classic", 3), (O("MainCamera").transform.position.x, Text("Canvas/wheelTitle"), Pref("buyCharIndex")));
        Assert.DoesNotContain(EngineHost.Log, l => l.Contains("Exception"));
    }

    [Fact]
    public void Drag_TurnsSlowsAndSnaps_SelectsTheFrontModel()
    {
        Load(0, gems: 399);
        Drag(-100);
        int sel = Pref("buyCharIndex");
        Assert.NotEqual(0, sel);
        var wheel = O("CharacterPicker").transform.GetChild(0);
        float y = wheel.eulerAngles.y;
        Run("frames 20");
        Assert.Equal(y, wheel.eulerAngles.y, 2);
        // A stopped first wheel must sit within 0.6 degrees of a multiple of 30, the spacing of
        // its 12 slots over 360 degrees.
        Assert.True(Math.Min(y % 30, 30 - y % 30) < 0.6f);
        Assert.Equal(-2f, O($"CharModel{sel}(Clone)").transform.position.z, 1);
        Assert.Equal((1.3f, 1f), (O($"CharModel{sel}(Clone)").transform.localScale.x, O("CharModel0(Clone)").transform.localScale.x));
        Assert.True(Active("buttonUnlockChar") && Active("buttonRoulette"));
        // With 399 gems the unlock button shows the price of 400 but cannot be pressed.
        Assert.False(Active("buttonChoose") || O("Canvas/buttonUnlockChar").GetComponent<Button>().interactable);
        Assert.Equal("400", Text("Canvas/buttonUnlockChar"));
        // The angle is checked 19 frames after focusing on model 5, and must lie between 145 and
        // 155 degrees, around 5 × 30 = 150.
        Run("call CharacterPicker CharacterPicker FocusOnChar 5");
        Run("frames 19");
        Assert.InRange(wheel.localEulerAngles.y, 145f, 155f);
    }

    [Fact]
    public void BuyForGems_Unlocks_NotBelow400_VipAsksForSubscription()
    {
        // Buying with 450 gems costs 400, leaves 50 and makes character 3 available and current.
        Load(3, gems: 450);
        Run("call CharacterPicker CharacterPicker BuyForGems");
        Run("seconds 1.5");
        Assert.Equal((50, true, 3, 1), (Pref("gems"), Char(3), Pref("currentCharacter"), Pref("ach5")));
        Assert.Equal((1f, "50"), (Red("CharModel3"), Text("Canvas/coinText")));
        Assert.True(Active("buttonChoose") && !Active("buttonUnlockChar"));

        // With 399 gems, one less than the price, the purchase changes nothing.
        Load(4, gems: 399);
        Run("call CharacterPicker CharacterPicker BuyForGems");
        Assert.Equal((399, false, 0.2f), (Pref("gems"), Char(4), Red("CharModel4")));

        Load(13, gems: 450, sub: true);
        Assert.Equal("VIP", Text("Canvas/buttonUnlockChar"));
        Run("call CharacterPicker CharacterPicker BuyForGems");
        Run("frames 1");
        Assert.Equal((450, false), (Pref("gems"), Char(13)));
        Assert.True(O("Canvas/panelSubscription").activeSelf); // back in GamePlayScene, which shows it for showSub
    }

    [Fact]
    public void Choose_SavesAndGoesBack_ToTheChosenCharactersSounds()
    {
        // With every character unlocked, a drag of -100 lands on index 2, which the later
        // assertion confirms.
        Load(0, chars: new string('1', 35));
        Drag(-100);
        int sel = Pref("buyCharIndex");
        Run("call CharacterPicker CharacterPicker OnChooseChar");
        Run("frames 2");
        Assert.Equal(sel, Pref("currentCharacter"));
        Assert.NotNull(EngineHost.FindAny($"Character/Body/CharModel{sel}(Clone)"));
        var c = O("Character").GetComponent<Character>();
        // The character is put in Hit before the ground contact is reported, and the wood-hit
        // sound played next is the one tied to character 2.
        c.state = State.Hit;
        c.HammerHitsGround(new Collision2D { gameObject = O("StartPiece") });
        Assert.Equal(2, sel);
        Assert.Contains(GlobalManager.sfx.GetComponents<AudioSource>(), s => s.clip && s.clip.name == "iceHitWood");
    }

    [Fact]
    public void SecondWheel_SavedCharacterInFront_ChosenOneClimbs()
    {
        // Unlocking characters 0 to 15 puts saved character 15 in front of the second wheel, with
        // the choose button shown and no progress bar.
        Load(15, chars: new string('1', 16) + new string('0', 19));
        Run("frames 30");
        Assert.Equal((15, "Legends", true, false), (Pref("buyCharIndex"), Text("Canvas/wheelTitle"), Active("buttonChoose"), Active("progressBar")));
        Run("call CharacterPicker CharacterPicker OnChooseChar");
        Run("frames 2");
        Assert.Equal(15, Pref("currentCharacter"));
        Assert.NotNull(EngineHost.FindAny("Character/Body/CharModel15(Clone)"));

        // Locked character 16 shows progress of 0/5 and sits at z -1, compared with -2 in front of
        // the first wheel.
        Load(16);
        Run("frames 30");
        Assert.Equal((16, "0/5"), (Pref("buyCharIndex"), Text("Canvas/progressBar/fill/value")));
        Assert.Equal(-1f, O("CharModel16(Clone)").transform.position.z, 2);

        // A saved VIP character without the subscription flag has no model on the first wheel.
        Load(12);
        Run("frames 30");
        Assert.Equal(0, Pref("buyCharIndex"));
        // No log line may name CharacterPicker, such as an exception trace raised from it.
        Assert.DoesNotContain(EngineHost.Log, l => l.Contains("CharacterPicker."));
    }

    [Fact]
    public void BuyWithMoney_UnpaidClosesBusyPanel_GrantedUnlocksItsWholeNumberOnce()
    {
        Load(12, sub: true);
        Run("call CharacterPicker CharacterPicker OnBuyCharacter");
        Assert.False(Active("busyPanel")); // the store is not up yet
        // After one frame the store is up, so the second request opens the busy panel and the
        // declined answer two frames later closes it again.
        Run("frames 1");
        Run("call CharacterPicker CharacterPicker OnBuyCharacter");
        Assert.True(Active("busyPanel"));
        Run("frames 2");
        Assert.False(Active("busyPanel") || Char(12));
        Assert.Contains(EngineHost.Log, l => l.Contains("char12 asked: declined"));

        Run("call CharacterPicker CharacterPicker OnBuyCharacter");
        // Granting product 12 unlocks only character 12, logs one success line and makes 12 the
        // current character.
        StandInStore.GrantPurchase(Purchaser.kProductIDChar + 12);
        Assert.True(Char(12) && Active("buttonChoose") && !Char(1));
        Assert.Single(EngineHost.Log, l => l.Contains("purchase successful"));
        Assert.False(Active("busyPanel"));
        Assert.Equal(12, Pref("currentCharacter"));
    }

    [Fact]
    public void AchievementsUnlockOnce_ProgressBarOnSecondWheel()
    {
        TestWorld.Fresh();
        // A score of 39 does not reach the threshold for achievement 2; 40 unlocks character 17
        // and sets animateCharButton. Once the flag has been cleared, 41 only updates the stored
        // value.
        Achievements.ReportAchievement(2, 39);
        Assert.False(Char(17) || ObscuredPrefs.GetBool("animateCharButton"));
        Achievements.ReportAchievement(2, 40);
        Assert.True(Char(17) && ObscuredPrefs.GetBool("animateCharButton"));
        ObscuredPrefs.SetBool("animateCharButton", false);
        Achievements.ReportAchievement(2, 41);
        Assert.False(ObscuredPrefs.GetBool("animateCharButton"));
        Assert.Equal(41, Pref("ach2"));

        Load(0);
        Achievements.ReportAchievement(0, 10);
        Assert.False(Active("progressBar"));
        Run("call CharacterPicker CharacterPicker OnNext");
        Run("frames 30");
        Assert.True(Active("progressBar"));
        // Progress of 10 out of 20 gives a fill width of 150.
        Assert.Equal(150f, ((RectTransform)O("Canvas/progressBar/fill").transform).sizeDelta.x);
        Assert.Equal(("10/20", "击中20只老鹰"), (Text("Canvas/progressBar/fill/value"), Text("Canvas/achText")));
    }
}
