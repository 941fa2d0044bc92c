/*
 * Checks the character-unlock digit string and the gold balance helpers against ObscuredPrefs,
 * starting each test from TestWorld.Fresh().
 */
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;
using Xunit;

[Collection("engine")]
public class UnlockAndGoldTests
{
    public UnlockAndGoldTests() { TestWorld.Fresh(); }

    [Fact]
    public void UnlockString_FallsBackToDefault_AndEditsOneDigit()
    {
        Assert.True(CharacterPicker.IsCharacterAvailable(0));
        // With nothing stored, only character 0 counts as available.
        Assert.False(CharacterPicker.IsCharacterAvailable(5));

        ObscuredPrefs.SetString("characters", "1000");
        Assert.False(CharacterPicker.IsCharacterAvailable(1));

        // Index 5 lies past the stored 4-digit string. The result is 35 digits with only indices 0
        // and 5 set to 1.
        CharacterPicker.makeCharacterAvailable(5);
        Assert.Equal("10000100000000000000000000000000000", ObscuredPrefs.GetString("characters"));
        Assert.True(CharacterPicker.IsCharacterAvailable(5));

        ObscuredPrefs.SetInt("currentCharacter", 5);
        // Disabling the currently chosen character also resets currentCharacter to 0.
        CharacterPicker.DisableCharacter(5);
        Assert.False(CharacterPicker.IsCharacterAvailable(5));
        Assert.Equal(0, ObscuredPrefs.GetInt("currentCharacter"));
    }

    [Fact]
    public void Gold_AddPaySetGet()
    {
        Assert.Equal(0, JALRITIA_DataSave.GetGold());
        Assert.Equal(100, JALRITIA_DataSave.AddGold(100));
        // A negative amount is still added, 100 - 10 = 90, and a line starting with "Warning" is
        // logged.
        Assert.Equal(90, JALRITIA_DataSave.AddGold(-10));
        Assert.Contains(EngineHost.Log, l => l.StartsWith("Warning"));
        // A failed payment leaves the balance unchanged at 90. A payment of 60 succeeds and leaves
        // 30.
        Assert.False(JALRITIA_DataSave.PayGold(150));
        Assert.Equal(90, JALRITIA_DataSave.GetGold());
        Assert.True(JALRITIA_DataSave.PayGold(60));
        Assert.Equal(30, JALRITIA_DataSave.GetGold());
        Assert.Equal(7, JALRITIA_DataSave.SetGold(7));
    }
}
