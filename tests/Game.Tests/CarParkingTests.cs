/*
 * Drives the car-parking game's scenes end to end through the host's text commands, then checks
 * the resulting scene objects and PlayerPrefs. The game flows from level select, with its locks
 * and async load, into a parking level that picks one level object, spawns the car and judges the
 * bay, and on to win, fail, pause and restart. Each test first builds its world with
 * TestWorld.Fresh or TestWorld.Load, and then steps frames with "frames N" or
 * EngineHost.RunFrames. Many assertions depend on exactly how many frames have run. The "engine"
 * collection keeps these tests from running in parallel with others in that collection, because
 * the engine, scene and PlayerPrefs are shared.
 */
using System.Linq;
using Host;
using UnityEngine;
using Xunit;

// The car-parking scenes, driven through the host's commands.
[Collection("engine")]
public class CarParkingTests
{
    static string Run(string line) => Commands.Execute(line);
    static GameObject Obj(string name) => Commands.Obj(name);
    /// <summary>
    /// Uses activeSelf rather than activeInHierarchy, so an object under an inactive parent still
    /// counts as active here.
    /// </summary>
    static bool Active(string name) => Obj(name).activeSelf;
    /// <summary>
    /// The spawned vehicle is found by the name its clone gets, so this only works after a parking
    /// scene has loaded.
    /// </summary>
    static RCC_CarControllerV3 Car => Obj("Vehicle(Clone)").GetComponent<RCC_CarControllerV3>();

    [Fact]
    public void LevelSelect_FirstRun_Locks_Select_AndAsyncLoadWithBar()
    {
        TestWorld.Load("LevelSelect");
        Assert.Equal(1, PlayerPrefs.GetInt("LevelNum"));
        Assert.False(Active("Lock1"));
        Assert.True(Active("Lock2"));

        PlayerPrefs.SetInt("LevelNum", 3); // a returning player keeps LevelNum
        Run("load LevelSelect");
        // With LevelNum 3, Lock1 to Lock3 are hidden and only Lock4 shows; the first run above,
        // with LevelNum 1, hid only Lock1.
        Assert.Equal(new[] { false, false, false, true }, Enumerable.Range(1, 4).Select(i => Active("Lock" + i)));
        Run("call LevelSelect LevelSelect SelectLevel 2");
        Run("call LevelSelect LevelSelect SelectLevel 3"); // locked: ignored
        var bar = Obj("LoadingBar").GetComponent<UnityEngine.UI.Slider>();
        Run("call LevelSelect LevelSelect SelectLevelNow ParkingLevel");
        Assert.True(Active("Loading"));
        // The value 2 shows that SelectLevel 2 was kept and the locked SelectLevel 3 left it
        // unchanged.
        Assert.Equal(2, PlayerPrefs.GetInt("LevelID"));
        EngineHost.RunFrames(2);
        // The bar is checked to three decimals after two frames, and four more frames are enough
        // for the scene switch below.
        Assert.Equal(0.3f, bar.value, 3);
        EngineHost.RunFrames(4);
        Assert.Equal("ParkingLevel", UnityEngine.SceneManagement.SceneManager.GetActiveScene().name);
        // LevelID 2 is shown as "Level 3", so the stored ID is zero-based and the label adds one.
        Assert.Equal("Level 3", Obj("LevelName").GetComponent<UnityEngine.UI.Text>().text);
    }

    [Fact]
    public void LevelScene_ActivatesLevel_SpawnsVehicleOnce_TutorialOnFirstRun()
    {
        TestWorld.Fresh();
        PlayerPrefs.SetInt("LevelID", 1);
        Run("load ParkingLevel");
        // LevelID 1 activates only the second of the three level objects.
        Assert.Equal(new[] { false, true, false }, new[] { "Level1", "Level2", "Level3" }.Select(Active));
        Assert.True(Active("TutorialPanel"));
        // The control prefs are written by the first load after Fresh.
        Assert.Equal(3, PlayerPrefs.GetInt("FirstControlerChoice"));
        Assert.Equal(1, PlayerPrefs.GetInt("CarControlsOption"));
        Assert.Equal("Level 2", Obj("LevelName").GetComponent<UnityEngine.UI.Text>().text);
        Obj("VehicleLoader").SendMessage("Awake"); // a Player exists: no second car
        Assert.Single(GameObject.FindGameObjectsWithTag("Player"));

        PlayerPrefs.SetInt("LevelID", 9); // past the end: the last level
        Run("load ParkingLevel");
        Assert.Equal(new[] { false, false, true }, new[] { "Level1", "Level2", "Level3" }.Select(Active));
        // This second load runs in the same world, with the prefs the first load wrote, and the
        // tutorial stays hidden.
        Assert.False(Active("TutorialPanel"));
    }

    [Fact]
    public void Parking_RedYellowGreen_ThenNextLevelOnce()
    {
        TestWorld.Fresh();
        PlayerPrefs.SetInt("LevelNum", 1); // as LevelSelect's first run leaves it
        Run("load ParkingLevel");
        // Single throws if the bay's dump has no BayColour line or more than one, which fails the
        // test instead of matching a wrong line.
        string colour() => Run("show Level1/Bay").Split('\n').Single(l => l.Contains("BayColour"));
        Run("call Vehicle(Clone) HostDriver Speed 3");
        Run("call Vehicle(Clone) HostDriver MoveTo Level1/Bay");
        Run("call Vehicle(Clone) HostDriver Forward 3"); // two sensors out
        Run("frames 2");
        // Only the printed red, green and blue parts are compared, so the alpha value does not
        // matter.
        Assert.Contains("RGBA(1.000, 0.000, 0.000", colour());
        Assert.False(Obj("Game").GetComponent<Game>().carParked);
        Run("call Vehicle(Clone) HostDriver Forward -3");
        Run("frames 2");
        Assert.Contains("RGBA(1.000, 0.922, 0.016", colour());
        Assert.False(Obj("Game").GetComponent<Game>().carParked);
        // Yellow alone does not count as parked, and the level is not advanced.
        Assert.Equal(1, PlayerPrefs.GetInt("LevelNum"));

        Run("call Vehicle(Clone) HostDriver Speed 0.2");
        Run("frames 5");
        Assert.Contains("RGBA(0.000, 1.000, 0.000", colour());
        // Seeing 2 and not a higher value is the proof that the advance is guarded against
        // repeats.
        Assert.Equal(2, PlayerPrefs.GetInt("LevelNum")); // raised once, though NextLevel runs each frame
        Assert.Equal(1, PlayerPrefs.GetInt("PassedLevels"));
        Assert.True(Active("WinMenu"));
        Assert.False(Active("GUI"));
        Assert.False(Car.canControl || Car.engineRunning);
        Run("key press Escape");
        // Once the win menu is up, Escape no longer opens the pause screen.
        Assert.False(Active("PauseScreen"));
    }

    [Fact]
    public void Crash_Pause_Restart_NextScene_Barricade_SlowMotion()
    {
        TestWorld.Load("ParkingLevel");
        Run("key press Escape");
        Assert.True(Active("PauseScreen"));
        Assert.False(Car.canControl);
        Run("key press Escape");
        Assert.False(Active("PauseScreen"));
        // Escape toggles both the pause screen and the car's control, in step with each other.
        Assert.True(Car.canControl);

        Run("trigger Barricade Level1/Cone");
        Assert.Equal("= False", Run("call Barricade Animator GetBool open"));
        Run("trigger Barricade Vehicle(Clone)");
        // The barricade opens for the vehicle but not for a cone, and it closes again when the
        // vehicle leaves.
        Assert.Equal("= True", Run("call Barricade Animator GetBool open"));
        Run("untrigger Barricade Vehicle(Clone)");
        Assert.Equal("= False", Run("call Barricade Animator GetBool open"));

        Run("collide Vehicle(Clone) Level1/Cone");
        // The single collision must count exactly one dashboard click.
        Assert.Equal(1, Obj("Dashboard").GetComponent<RCC_UIDashboardButton>().clicks);
        Assert.True(Active("FailMenu"));
        Assert.False(Car.canControl || Car.engineRunning);
        Run("key press Escape");
        // As after a win, Escape is ignored while the fail menu shows.
        Assert.False(Active("PauseScreen"));

        Run("key press R");
        Assert.False(Active("FailMenu")); // the level was rebuilt
        Assert.True(Car.canControl);

        Run("call SlowMotion timeSlowDown set_enabled true");
        Run("key press Escape");
        // With timeSlowDown enabled, pausing sets Time.timeScale to 0.02, and the second Escape
        // puts it back to 1.
        Assert.Equal(0.02f, Time.timeScale);
        Run("key press Escape");
        Assert.Equal(1f, Time.timeScale);

        int here = Application.loadedLevel;
        Run("call Game Game LoadNewLevel");
        Run("frames 1");
        // Loading wraps at the end of the build list; for example, with 5 levels and here = 4, the
        // expected index is 0.
        Assert.Equal((here + 1) % Application.levelCount, Application.loadedLevel);
    }
}
