/*
 * Button handler that shows the preloaded interstitial, then requests the next one.
 */
using UnityEngine;

public class AdmobShowInterstitial : MonoBehaviour
{
    public void ShowInterstitialOnButtonClick()
    {
        AdManager.Instance.ShowInterstitial();
        admob.Admob.Instance().loadInterstitial();
    }
}
