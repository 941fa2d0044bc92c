// AdsScene: the admob banner and interstitial scripts kept from the car-parking scenes (AdManager on "AdManager",
// AdmobShowInterstitial and AdmobShowInterstitialRestart3 on buttons wired as the Inspector would).
using UnityEngine;
using UnityEngine.UI;

namespace Host
{
    public static partial class Scenes
    {
        /// <summary>
        /// Registers the scene under the name "AdsScene", so a `load AdsScene` command builds it
        /// through BuildAds.
        /// </summary>
        static partial void RegisterAds() => Register("AdsScene", BuildAds);

        static void BuildAds()
        {
            Build.Obj("MainCamera", null, typeof(Camera), typeof(AudioListener)).tag = "MainCamera";
            // The AdManager component is kept so that its methods can become the listeners of the
            // banner buttons below.
            var ads = Build.Obj("AdManager", null, typeof(AdManager)).GetComponent<AdManager>();
            ads.bannerId = "stand-in-banner-id";
            ads.interstitialId = "stand-in-interstitial-id";
            var canvas = Build.UI("Canvas", null, typeof(Canvas)).transform;
            // Each banner button's onClick calls an AdManager method directly, so clicking it
            // reaches the ads code with no script in between.
            AdButton(canvas, "ButtonBanner").onClick.AddListener(ads.ShowBanner);
            AdButton(canvas, "ButtonHideBanner").onClick.AddListener(ads.HideBanner);
            var show = AdButton(canvas, "ButtonInterstitial");
            // The interstitial script is added to the button's own object, and its
            // ShowInterstitialOnButtonClick becomes that button's click listener.
            show.onClick.AddListener(show.gameObject.AddComponent<AdmobShowInterstitial>().ShowInterstitialOnButtonClick);
            var restart = AdButton(canvas, "ButtonRestart");
            restart.onClick.AddListener(restart.gameObject.AddComponent<AdmobShowInterstitialRestart3>().ShowInterstitialOnButtonClick);
        }

        /// <summary>
        /// Takes the Button that Build.Placeholder's object carries, parented under the given
        /// canvas.
        /// </summary>
        static Button AdButton(Transform canvas, string name) => Build.Placeholder(name, canvas).GetComponent<Button>();
    }
}
