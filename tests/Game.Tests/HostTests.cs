/*
 * Runs the host's command interpreter end to end, checking only the reply strings, the host log
 * and saved state. Every scene name the host lists is loaded by a typed command. Malformed
 * commands must each return one error line and still let later commands run. Commands that reach
 * purchase callbacks or payment flags must be refused and leave nothing bought.
 */
using System.Linq;
using Host;
using UnityEngine;
using Xunit;

// The start: every registered scene builds through the host and runs frames; bad input and purchase paths.
[Collection("engine")]
public class HostTests
{
    [Fact]
    public void EveryScene_LoadsAndRunsWithoutException()
    {
        TestWorld.Fresh();
        // ToList takes the names up front, so the loop does not walk the host's live collection
        // while scenes load.
        foreach (var scene in EngineHost.SceneNames.ToList())
        {
            Assert.Equal("scene " + scene + " loaded", Commands.Execute("load " + scene));
            // The 120 frames after each load let errors raised after start-up reach the log, and
            // the single check after the loop covers every scene.
            EngineHost.RunFrames(120);
        }
        Assert.DoesNotContain(EngineHost.Log, l => l.Contains("Exception"));
    }

    [Fact]
    public void UnknownNamesAndBadArguments_GiveOneErrorLine_AndTheNextCommandRuns()
    {
        TestWorld.Load("GamePlayScene");
        Assert.Equal("error: no object 'Nope'", Commands.Execute("show Nope"));
        Assert.Equal("error: no component 'Nope' on 'MainCamera'", Commands.Execute("call MainCamera Nope Run"));
        Assert.Equal("error: no method 'Nope' on UIManager", Commands.Execute("call MainCamera UIManager Nope"));
        Assert.StartsWith("error: unknown command", Commands.Execute("jump"));
        // These two lines name real members but pass values the host rejects, so they must come
        // back as bad arguments rather than as an exception.
        Assert.StartsWith("error: bad arguments", Commands.Execute("call GlobalManager(Clone) Purchaser ProcessPurchase x"));
        Assert.StartsWith("error: bad arguments", Commands.Execute("set MainCamera UIManager loadingScreen panelStart"));
        // A normal command right after the errors shows the interpreter is still taking input.
        Assert.StartsWith("ok", Commands.Execute("frames 1"));
    }

    [Fact]
    public void PurchasePaths_StayUnpaidThroughTypedCommands()
    {
        TestWorld.Load("CharSelectorScene");
        Assert.StartsWith("error:", Commands.Execute("call GlobalManager(Clone) Purchaser EnableSub"));
        Assert.StartsWith("error:", Commands.Execute("call CharacterPicker CharacterPicker PurchaserCallback " + Purchaser.kProductIDChar + "3"));
        Assert.False(PlayerPrefs.GetInt("sub") != 0 || CharacterPicker.IsCharacterAvailable(3));
        Commands.Execute("load ToolsScene");
        // After each refused command, ToolsDriver Pay runs, so a flag that slipped through would
        // show up as a paid result.
        foreach (var c in new[] { "call LorbetraPay LorbetraPay javaToU3d_isShenHeBao 1", "set LorbetraPay LorbetraPay isShenHeBao 1", "call LorbetraPay LorbetraPay javaToU3d_back ok", "set LorbetraPay LorbetraPay isBuy true" })
        {
            Assert.StartsWith("error:", Commands.Execute(c));
            Commands.Execute("call GM ToolsDriver Pay 1");
        }
        Assert.False(LorbetraPay.Instance.isBuy || EngineHost.Log.Any(l => l.Contains("pay: ok")));
    }
}
