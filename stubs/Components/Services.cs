// Stand-in for Unity Analytics (UnityEngine.Analytics) and the UnityEngine.Networking namespace, plus the stand-ins' own next-frame call queue; not Unity's code.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    // Stand-in only: runs service answers (store, restore) from the next engine frame, as the native side would.
    public static class StandInLater
    {
        class Ticker : Component { protected internal override void EngineTick(float dt) => Flush(Time.frameCount); }
        static readonly Queue<(Action act, int frame)> queue = new Queue<(Action, int)>();
        static Ticker ticker;

        public static void Run(Action a)
        {
            queue.Enqueue((a, Time.frameCount));
            if (ticker == null)
            {
                var go = new GameObject("~StandInServices");
                Object.DontDestroyOnLoad(go);
                ticker = go.AddComponent<Ticker>();
            }
        }

        // Runs what is waiting now (tests that run no frames); the engine's tick runs only what an earlier frame queued.
        public static void Flush() => Flush(int.MaxValue);

        static void Flush(int beforeFrame)
        {
            for (int n = queue.Count; n > 0 && queue.Count > 0 && queue.Peek().frame < beforeFrame; n--)
            {
                var a = queue.Dequeue().act;
                try { a(); } catch (Exception e) { Debug.LogError(e.ToString()); }
            }
        }

        public static void Reset() { queue.Clear(); ticker = null; }
    }
}

namespace UnityEngine.Analytics
{
    public enum AnalyticsResult { Ok, NotInitialized, AnalyticsDisabled, TooManyItems, SizeLimitReached, TooManyRequests, InvalidData, UnsupportedPlatform }

    public static class Analytics
    {
        public static readonly List<string> StandInEvents = new List<string>();
        public static AnalyticsResult CustomEvent(string customEventName, IDictionary<string, object> eventData = null)
        {
            var s = customEventName;
            if (eventData != null) foreach (var kv in eventData) s += " " + kv.Key + "=" + kv.Value;
            StandInEvents.Add(s);
            Debug.Log("[Analytics] " + s);
            return AnalyticsResult.Ok;
        }
    }
}

namespace UnityEngine.Networking
{
    // Only the namespace is used by the game (a using directive).
    public class UnityWebRequest { }
}
