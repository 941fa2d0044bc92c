using UnityEngine;

/// <summary>
/// Receives UIManager's "ReportScore", "ShowAchievements" and "ShowLeaderboard" messages on the
/// camera and hands them to the platform's leaderboards.
/// </summary>
public class SocialManager : MonoBehaviour
{
    void ReportScore(int score)
    {
        Social.ReportScore(score, GPGSIds.leaderboard_leaderboard, (bool success) => { });
    }

    void ShowAchievements()
    {
        Social.ShowAchievementsUI();
    }

    void ShowLeaderboard()
    {
        Social.ShowLeaderboardUI();
    }
}
