using System.Linq;
using Host;
using UnityEngine;
using Xunit;

// The start (issue 3): every registered scene builds through the host and runs frames.
[Collection("engine")]
public class HostTests
{
    [Fact]
    public void EveryScene_LoadsAndRunsWithoutException()
    {
        TestWorld.Fresh();
        foreach (var scene in EngineHost.SceneNames.ToList())
        {
            Assert.Equal("scene " + scene + " loaded", Commands.Execute("load " + scene));
            EngineHost.RunFrames(120);
        }
        Assert.DoesNotContain(EngineHost.Log, l => l.Contains("Exception"));
    }

    [Fact]
    public void UnknownObjectsComponentsMethodsAndCommands_GiveOneErrorLine()
    {
        TestWorld.Load("GamePlayScene");
        Assert.Equal("error: no object 'Nope'", Commands.Execute("show Nope"));
        Assert.Equal("error: no component 'Nope' on 'MainCamera'", Commands.Execute("call MainCamera Nope Run"));
        Assert.Equal("error: no method 'Nope' on UIManager", Commands.Execute("call MainCamera UIManager Nope"));
        Assert.StartsWith("error: unknown command", Commands.Execute("jump"));
        Assert.StartsWith("ok", Commands.Execute("frames 1"));
    }
}
