// Stand-ins for the admob plugin, AppLovin MAX's MaxSdkBase and the Amplitude analytics SDK: plain services that log what they are asked and keep state; not the vendors' code.
using System.Collections.Generic;
using UnityEngine;

namespace admob
{
    public enum AdSize { Banner }
    public enum AdPosition { TOP_CENTER }

    public class Admob
    {
        static Admob instance;
        public static Admob Instance() => instance ?? (instance = new Admob());
        public static void StandInReset() => instance = null;

        public string bannerId, interstitialId;
        public bool interstitialReady, bannerShown;
        public int interstitialsShown;

        public void initAdmob(string bannerId, string interstitialId)
        {
            this.bannerId = bannerId; this.interstitialId = interstitialId;
            Debug.Log("[admob] initAdmob " + bannerId + " " + interstitialId);
        }
        /// <summary>
        /// Marks the interstitial ready at once, whereas the real plugin has to fetch it over the
        /// network and is ready only after that request succeeds.
        /// </summary>
        public void loadInterstitial() { interstitialReady = true; Debug.Log("[admob] loadInterstitial"); }
        public bool isInterstitialReady() => interstitialReady;
        public void showInterstitial()
        {
            Debug.Log("[admob] showInterstitial" + (interstitialReady ? "" : " (none loaded)"));
            if (interstitialReady) interstitialsShown++;
            interstitialReady = false;
        }
        public void showBannerRelative(AdSize size, AdPosition position, int marginY, string name)
        {
            bannerShown = true;
            Debug.Log("[admob] showBannerRelative " + size + " " + position + " " + marginY + " " + name);
        }
        public void removeBanner(string name) { bannerShown = false; Debug.Log("[admob] removeBanner " + name); }
    }
}

public class MaxSdkBase
{
    public struct Reward { public string Label; public int Amount; }
    public static bool StandInCallbacksSet;
    public static void InitCallbacks() { StandInCallbacksSet = true; Debug.Log("[MaxSdk] InitCallbacks"); }
}

public class Amplitude
{
    public static readonly Amplitude Instance = new Amplitude();
    public readonly List<string> StandInEvents = new List<string>();
    public void logEvent(string name, IDictionary<string, object> props = null)
    {
        var s = name;
        if (props != null) foreach (var kv in props) s += " " + kv.Key + "=" + kv.Value;
        StandInEvents.Add(s);
        Debug.Log("[Amplitude] " + s);
    }
}
