using UnityEngine;

public class AdmobShowInterstitialRestart3 : MonoBehaviour
{
    public int NumberOfRestarts;

    // Use this for initialization
    void Start()
    {

    }

    public void ShowInterstitialOnButtonClick()
    {
        //get number of ad restarts, set to int value
        NumberOfRestarts = PlayerPrefs.GetInt("NumberOfRestarts");
        
        // The stored counter wraps back to 0 once it passes 3, and the reset is saved.
        if (NumberOfRestarts > 3)
        {
            NumberOfRestarts = 0;
            //save to player prefs
            PlayerPrefs.SetInt("NumberOfRestarts", NumberOfRestarts);
        }

        // The ad shows only when the stored count is exactly 3; this method never raises the
        // count.
        if (NumberOfRestarts >= 3)
        {
            AdManager.Instance.ShowInterstitial();
        }
    }
}
