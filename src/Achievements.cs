/*
 * Saves achievement progress in ObscuredPrefs under the key "ach" plus its index. When a saved
 * value reaches its goal, it unlocks a matching character once. Descriptions and goals sit in
 * static arrays that the static constructor fills.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;

public partial class Achievements : MonoBehaviour
{

    static Achievements () {
        achievementDesc = new string[] {"Hit 20 eagles", "Use the second chance 5 times", "Pass 40 volcanoes", "Score 350 points in a single game", "Score 10 000 points", "Buy 5 classic characters", "Avoid 30 avalanches", "Play 7 days in a row"};
        achievementsGoals = new int[] {20, 5, 40, 350, 10000, 5, 30};
    }

    /// <summary>
    /// Overwrites the saved value instead of adding to it, so callers pass the running total; for
    /// example, ReportAchievement(0, 20) meets goal 20 and unlocks character totalChars[0] + 0.
    /// </summary>
    public static void ReportAchievement (int achNum, int value) {

        ObscuredPrefs.SetInt("ach" + achNum, value);
        int goal = achievementsGoals[achNum];

        int charNum = CharacterPicker.totalChars[0] + achNum;

        // The availability check stops a later report from unlocking the character again or
        // setting animateCharButton again.
        if (ObscuredPrefs.GetInt("ach" + achNum) >= goal && !CharacterPicker.IsCharacterAvailable(charNum)) {
            CharacterPicker.makeCharAvailable(charNum);
            ObscuredPrefs.SetBool("animateCharButton", true);
        }
    }
}

public partial class Achievements
{
    public static string[] achievementDesc;
    public static int[] achievementsGoals;
}
