/*
 * Wraps the admob plugin in one component that survives scene loads. Start registers it as
 * Instance, initialises the plugin with the inspector ids and preloads an interstitial. Other
 * scripts then call ShowInterstitial, which does nothing until that ad is ready.
 */
using UnityEngine;
using admob;

public class AdManager : MonoBehaviour
{
    public string bannerId;
    public string interstitialId;
    public static AdManager Instance { get; set; }

    // Use this for initialization
    void Start()
    {
        Instance = this;
        DontDestroyOnLoad(gameObject);
        Admob.Instance().initAdmob(bannerId, interstitialId);
        Admob.Instance().loadInterstitial();
    }

    public void ShowBanner()
    {
        // The banner is named "defaultBanner" so HideBanner can remove the same one.
        Admob.Instance().showBannerRelative(AdSize.Banner, AdPosition.TOP_CENTER, 0, "defaultBanner");
    }
    public void HideBanner()
    {
        Admob.Instance().removeBanner("defaultBanner");
    }
    

    public void ShowInterstitial()
    {
        if(Admob.Instance().isInterstitialReady())
        {
            Admob.Instance().showInterstitial();
        }
    }
}
