/*
 * Plays a climbing round in GamePlayScene with the host's mouse, move, collide, trigger and
 * visible commands, then checks the Character state, prefs, camera and UI. The contact commands
 * take the place of physics, so each test places the body, reports a contact and advances frames
 * or seconds for the reaction. Start resets the world and seeds the flags that skip the tutorial
 * and the config step before loading. Swing leaves the hammer in its Hit state, ready for a
 * reported contact.
 */
using System;
using System.Linq;
using CodeStage.AntiCheat.ObscuredTypes;
using Host;
using UnityEngine;
using UnityEngine.Video;
using Xunit;

// A round of climbing in GamePlayScene, driven by the host's input and reported contacts.
[Collection("engine")]
public class RoundTests
{
    static string Run(string line) => Commands.Execute(line);
    static GameObject Obj(string name) => Commands.Obj(name);
    static GameObject Camera => Obj("MainCamera");
    static LevelManager Level => Camera.GetComponent<LevelManager>();
    static Character Climber => Obj("Character").GetComponent<Character>();

    /// <summary>
    /// The extra frame after the load lets the scene's start-up code run before the test sends
    /// input.
    /// </summary>
    static void Start(bool levelMode = true)
    {
        TestWorld.Fresh();
        ObscuredPrefs.SetBool("tutorialFinished", true);
        ObscuredPrefs.SetBool("config_initialized", true);
        ObscuredPrefs.SetBool("levelMode", levelMode);
        Run("load GamePlayScene");
        EngineHost.Frame();
    }

    // Press, hold, release: the hammer swings out and hits.
    static void Swing() { Run("mouse down"); EngineHost.RunFrames(10); Run("mouse up"); EngineHost.Frame(); }

    [Fact]
    public void PressHoldRelease_StartsRunAtScoreZero_ChargesAndHits_NotWhileDisabled()
    {
        Start();
        Level.enabled = false;
        // While LevelManager is disabled, a press leaves the climber Idle; the release after
        // re-enabling clears the held press before the real run starts.
        Run("mouse down");
        EngineHost.Frame();
        Assert.Equal(State.Idle, Climber.state);
        Level.enabled = true;
        Run("mouse up");
        EngineHost.Frame();

        // The score is set to 9 beforehand so the test can see that starting a run resets it to 0.
        ObscuredPrefs.SetInt("score", 9);
        Run("move Body 1 0.5");
        Run("mouse down");
        EngineHost.Frame();
        Assert.Equal(State.Charge, Climber.state);
        Assert.True(Level.gameStarted);
        Assert.Equal(0, ObscuredPrefs.GetInt("score"));
        Assert.Equal(1, ObscuredPrefs.GetInt("totalRoundsCounter"));
        Assert.True(Camera.GetComponent<UIManager>().scoreText.activeSelf);
        Assert.True(Camera.GetComponent<UIManager>().progressBar.activeSelf);
        // Holding for 60 frames grows the joint from its minimum, but it never exceeds the maximum
        // plus one growth step.
        EngineHost.RunFrames(60);
        Assert.InRange(Climber.joint.distance, Climber.jointMinLength, Climber.jointMaxLength + Climber.jointGrowSpeed);
        Assert.NotEqual(Climber.jointMinLength, Climber.joint.distance);
        Run("mouse up");
        EngineHost.Frame();
        Assert.Equal(State.Hit, Climber.state);
        Assert.True(Climber.trace.draw);
        // The trail's first frame, where no pair of it has moved yet, gives whole texture coordinates.
        Assert.DoesNotContain(Climber.trace.GetComponent<MeshFilter>().mesh.uv, uv => float.IsNaN(uv.y));
    }

    [Fact]
    public void HammerGrips_ClimberSwingsAndLandsThroughBodysHammer_ScoreIsHighestHeight_CameraFollows()
    {
        Start();
        ObscuredPrefs.SetInt("currentCharacter", 0);
        Swing();
        // Hitting Piece2Spikes puts the climber in Fly, plays hitIce and sends a shake trigger to
        // every extra object on that piece.
        Run("collide Hammer Piece2Spikes");
        Assert.Equal(State.Fly, Climber.state);
        Assert.Contains(GlobalManager.sfx.GetComponents<AudioSource>(), s => s.isPlaying && s.clip.name == "hitIce");
        Assert.All(Obj("Piece2Spikes").GetComponent<TerrainPiece>().additionalObjects, o => Assert.Contains("shake", o.GetComponent<Animator>().StandInTriggers));
        // In flight the body turns toward its heading (about 5 degrees here) the short way across 0.
        Vector3 hammer = Climber.hammer.transform.position;
        Run($"move Body {hammer.x + 0.996f} {hammer.y + 0.087f}");
        // Starting at 355 degrees, one frame must keep the angle between 354.5 and 356.5, so the
        // body does not go the long way toward 5 degrees.
        Climber.body.transform.eulerAngles = new Vector3(0, 0, 355);
        EngineHost.Frame();
        Assert.InRange(Climber.body.transform.eulerAngles.z, 354.5f, 356.5f);
        // The landing at y 12.7 is recorded at once; on the next frame the score is the truncated
        // height, 12, and the camera sits 3 units above the body.
        Run("move Body 0.5 12.7");
        Run("collide Body Piece2Spikes");
        Assert.Equal(State.Idle, Climber.state);
        Assert.DoesNotContain(EngineHost.Log, l => l.Contains("Exception"));
        Assert.Equal(new Vector3(0.5f, 12.7f, 0), Climber.lastPosition);
        EngineHost.Frame();
        Assert.Equal(12, ObscuredPrefs.GetInt("score"));
        Assert.Equal("12", Level.scoreText.text);
        Assert.Equal(12.7f + 3, Camera.transform.position.y, 3);
        // Moving back down to 5 leaves the score at 12, because the score keeps the highest height
        // reached.
        Run("move Body 0.5 5");
        EngineHost.Frame();
        Assert.Equal(12, ObscuredPrefs.GetInt("score"));
    }

    [Fact]
    public async System.Threading.Tasks.Task TerrainJoinsAtSeams_ShowsPieces_PlacesDecorations_AlsoOnFlatSegments_ClearsFarBelow()
    {
        Start(levelMode: false);
        var pieces = Obj("Terrain").GetComponentsInChildren<TerrainPiece>(true);
        // At each seam, the lower piece's first collider point, in world space, must equal the
        // upper piece's point at index upper.Length / 2 - 1; with 8 points that is index 3.
        for (int i = 1; i < pieces.Length; i++)
        {
            Vector2[] lower = pieces[i - 1].collider.points, upper = pieces[i].collider.points;
            Assert.Equal(pieces[i - 1].transform.TransformPoint(lower[0]), pieces[i].transform.TransformPoint(upper[upper.Length / 2 - 1]));
        }
        Assert.All(pieces, p => Assert.True(p.gameObject.activeSelf));
        Assert.Equal(48, pieces[0].GetComponent<MeshFilter>().mesh.vertices.Length);
        Assert.NotEmpty(Obj("Piece2Spikes").GetComponent<TerrainPiece>().additionalObjects);
        Assert.Null(Obj("Piece0Ice").GetComponentInChildren<StartFlag>());
        // Moving point 2 of a copied stone piece to (1.5, 6.5) gives it the segment shape the test
        // title calls flat.
        var ledge = ((GameObject)UnityEngine.Object.Instantiate(Obj("Piece0Stone"))).GetComponent<TerrainPiece>();
        Vector2[] points = ledge.collider.points;
        points[2] = new Vector2(1.5f, 6.5f);
        ledge.collider.points = points;
        // The frame runs on a worker task with a 10-second WaitAsync, so a decoration pass that
        // never ends fails with a timeout instead of hanging the run.
        await System.Threading.Tasks.Task.Run(() => EngineHost.Frame()).WaitAsync(TimeSpan.FromSeconds(10));
        Assert.NotEmpty(ledge.additionalObjects);

        var startPiece = pieces[0].gameObject;
        // After the body moves up to 40 and 10.5 seconds pass, the start piece has been destroyed
        // while Piece1Danger still exists.
        Run("move Body 0.5 40");
        EngineHost.RunSeconds(10.5f);
        Assert.False(startPiece);
        Assert.True(Obj("Piece1Danger"));
    }

    [Fact]
    public void HazardsKill_ReviveSpendsOne_ThenGameOver()
    {
        Start(levelMode: false);
        ObscuredPrefs.SetInt("bestScore", 1);
        Swing();
        // Two seconds after the hammer hits Piece1Avalanche, the avalanche's collider has become a
        // trigger.
        Run("collide Hammer Piece1Avalanche");
        EngineHost.RunSeconds(2.1f);
        Assert.True(Obj("Avalanche").GetComponent<Collider2D>().isTrigger);
        // With one revive, dying turns gravity on and the joint off; 1.1 seconds later the climber
        // is Idle again and the revive has been used.
        Level.revives = 1;
        Run("move Body 0 9");
        Run("trigger Body Avalanche");
        Assert.Equal(State.Dead, Climber.state);
        Assert.True(Climber.body.GetComponent<Rigidbody2D>().gravityScale > 0 && !Climber.joint.enabled);
        EngineHost.RunSeconds(1.1f);
        Assert.Equal(State.Idle, Climber.state);
        Assert.Equal(0, Level.revives);

        // The icicle is renamed so that the host's trigger command can find it by name.
        var icicle = (GameObject)UnityEngine.Object.Instantiate(Resources.Load("BrokenIcicle"));
        icicle.name = "Icicle";
        Run("trigger Hammer Icicle");
        EngineHost.Frame();
        Assert.False(icicle);

        Run("move Body 0 40");
        EngineHost.RunFrames(2);
        // The volcano's fire plays only after the host reports it visible, and touching it with no
        // revives left ends the round within 1.2 seconds.
        Run("visible Volcano");
        Assert.True(Obj("Volcano").GetComponent<Volcano>().fire.isPlaying);
        Run("trigger Body Volcano");
        EngineHost.RunSeconds(1.2f);
        var ui = Camera.GetComponent<UIManager>();
        Assert.True(ui.panelEnd.activeSelf);
        // A height of 40 against a saved best of 1 becomes the new best and the last score, sets
        // ach3 and is reported to Social.
        Assert.Equal(40, ObscuredPrefs.GetInt("bestScore"));
        Assert.Equal(40, ObscuredPrefs.GetInt("lastScore"));
        Assert.Equal("新记录！", ui.bestText.GetComponent<UnityEngine.UI.Text>().text);
        Assert.Equal(40, ObscuredPrefs.GetInt("ach3"));
        Assert.Contains(EngineHost.Log, l => l.Contains("[Social] ReportScore 40"));
        // The screenshot texture is captured at game over, which the share test in
        // LaunchAndMenuTests has to supply by hand.
        Assert.NotNull(Level.screenShotTex);
    }

    [Fact]
    public void FinishFlagCompletesLevel_NextLevelLoads()
    {
        Start();
        Swing();
        Run("move Body 0 40");
        EngineHost.RunFrames(3);
        // The progress bar reads between 0.3 and 0.6 at height 40 and stays at exactly 1 once the
        // body is at 100.
        Assert.InRange(Camera.GetComponent<UIManager>().progressBar.GetComponent<ProgressBar>().progress, 0.3f, 0.6f);
        Run("move Body 0 100");
        EngineHost.RunFrames(3);
        Assert.Equal(1f, Camera.GetComponent<UIManager>().progressBar.GetComponent<ProgressBar>().progress);
        Run("trigger Body FinishFlag(Clone)");
        Assert.Equal(State.Won, Climber.state);
        EngineHost.RunSeconds(2.1f);
        Assert.True(Camera.GetComponent<UIManager>().panelComplete.activeSelf);
        Assert.Equal(3, Obj("Firework").GetComponent<ParticleSystem>().isPlaying ? 3 : 0);
        // The camera reference is held across 6.5 seconds so the test can confirm that a new level
        // 2 scene replaced the old one.
        var old = Camera;
        EngineHost.RunSeconds(6.5f);
        Assert.Equal(2, ObscuredPrefs.GetInt("level"));
        Assert.False(old);
        Assert.Equal(0, ObscuredPrefs.GetInt("deathsInARow"));
    }

    [Fact]
    public void WordChallengeShowsAndUnlocks_IdleFadesAndPlaysVideo()
    {
        Start();
        ObscuredPrefs.SetInt("letterUnlocked", 2);
        var challenge = Camera.GetComponent<UIManager>().letterChallenge.GetComponent<LetterChallenge>();
        // Switching the object off and on runs OnEnable again, so the texts are refreshed for
        // letterUnlocked 2: the whole word, its first two letters and the reward.
        challenge.gameObject.SetActive(false);
        challenge.gameObject.SetActive(true);
        Assert.Equal("Snow", challenge.transparentText.text);
        Assert.Equal("Sn", challenge.yellowText.text);
        Assert.Equal("+40", challenge.rewardText.text);
        // Showing the unlocked word hides the score text. The word reaches a scale of 1.7 after
        // about one second, and after a further 2.1 seconds it is hidden, the score is back and
        // lastWordTime is stamped.
        challenge.ShowUnlockWord();
        Assert.False(Level.scoreText.gameObject.activeSelf);
        EngineHost.RunSeconds(1.05f);
        Assert.Equal(1.7f, challenge.transform.localScale.x, 2);
        EngineHost.RunSeconds(2.1f);
        Assert.False(challenge.gameObject.activeSelf);
        Assert.True(Level.scoreText.gameObject.activeSelf);
        Assert.True((DateTime.Now - DateTime.FromFileTime(ObscuredPrefs.GetLong("lastWordTime"))).TotalSeconds < 60);

        // Setting the last activity INACTIVITY_SECS into the past makes the next check see the
        // player as idle, which fades out the camera and starts the video.
        Climber.lastActivityTime = DateTime.Now.AddSeconds(-Character.INACTIVITY_SECS);
        EngineHost.RunSeconds(1.1f);
        Assert.True(Camera.GetComponent<FadeObject>().fadedOut);
        Assert.True(Camera.GetComponent<VideoPlayer>().isPlaying);
    }
}
