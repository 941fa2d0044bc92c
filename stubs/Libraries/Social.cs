// Stand-in for Unity's platform social API (UnityEngine.Social: leaderboards, achievements UI): logs and records what it is asked; no platform service, so reports answer false; not Unity's code.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Social
    {
        public static readonly List<string> StandInCalls = new List<string>();
        static void Note(string s) { StandInCalls.Add(s); Debug.Log("[Social] " + s); }
        public static void ReportScore(long score, string board, Action<bool> callback) { Note("ReportScore " + score + " " + board); callback?.Invoke(false); }
        public static void ShowAchievementsUI() => Note("ShowAchievementsUI");
        public static void ShowLeaderboardUI() => Note("ShowLeaderboardUI");
    }
}
