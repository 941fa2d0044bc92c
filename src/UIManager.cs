/*
 * Drives the game's menus and in-round interface. It answers button events, shows, hides and fades
 * panels, and moves between scenes. Nearly all persistent state lives in ObscuredPrefs keys such
 * as gems, score, bestScore, level, levelMode and tutorialFinished, which this class shares with
 * the LevelManager on the same object. Start sets up the menu, GameplayStart clears it when a
 * round begins, and a round ends in GameOver or LevelComplete. GoToStart, GoToSelector and Restart
 * leave by tweening a PostEffect and loading a scene, and LeanTween calls plus coroutines time
 * every fade and delay.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public partial class UIManager : MonoBehaviour
{

    /// <summary>
    /// showSub is a one-shot static flag, cleared before use so the subscription screen opens once
    /// rather than on every later scene load; Awake runs before Start.
    /// </summary>
    private void Awake()
    {
        if(GlobalManager.showSub)
        {
            GlobalManager.showSub = false;
            ShowSubScreenFromSettings();
        }
    }

    // Use this for initialization
    void Start()
    {
        Time.timeScale = 1;
        GlobalManager.HideBanner();

        GlobalManager.purchaser.objToHide = progressPanel;
        // First run: seeds 50 gems and shows the tutorial hand.
        if (ObscuredPrefs.GetBool("tutorialFinished") == false) //SHOW TUTORIAL
        {
            ObscuredPrefs.SetInt("gems", 50);
            GetComponent<LevelManager>().RefreshGems();
            tutorHand.SetActive(true);
            // Volume is zeroed first so OnMute takes its else branch, which tweens the listener
            // from 0 up to 1 over one second and stores vol as 1, so sound fades in rather than
            // staying off.
            ObscuredPrefs.SetFloat("vol", 0);
            AudioListener.volume = 0;
            OnMute();
        }
        else
        {
            // Toggling off then on reruns the OnDisable and OnEnable handlers of the panel's
            // components.
            panelStart.SetActive(false);
            panelStart.SetActive(true);
            logo.SetActive(true);
            // The logo starts fully transparent, waits 1 s, then reaches full opacity over 2 s.
            logo.GetComponent<Image>().color = new Color(1, 1, 1, 0);
            LeanTween.delayedCall(gameObject, 1.0f, () =>
            {
                LeanTween.value(gameObject, 0.0f, 1.0f, 2.0f).setOnUpdate((float val) =>
                {
                    logo.GetComponent<Image>().color = new Color(1, 1, 1, val);
                });
            });
        }

        panelShield.SetActive(false);

        bestText.SetActive(false);
        scoreText.SetActive(false);


        // Instagram is offered first; Facebook stays only once Instagram was clicked and Facebook
        // was not; after both are clicked neither remains.
        if (ObscuredPrefs.GetBool("clickedInsta"))
        {
            Destroy(buttonInsta);
        }
        else
        {
            Destroy(buttonFacebook);
        }

        if (ObscuredPrefs.GetBool("clickedFacebook"))
        {
            Destroy(buttonFacebook);
        }

        buttonMode.GetComponentInChildren<ButtonAvailSwitcher>().Activate(ObscuredPrefs.GetBool("levelMode"));

        // lastWordTime is read as a Windows file time; the letter challenge shows once at least
        // one full day has passed since it.
        letterChallenge.SetActive((DateTime.Now-DateTime.FromFileTime(ObscuredPrefs.GetLong("lastWordTime"))).TotalDays>=1);

        // ShouldAskConsent returns false, so the popup starts hidden.
        GDPRPopup.SetActive(ShouldAskConsent());
    }

    static UIManager()
    {
        // Runs once, before the first UIManager is used, filling the static region-code list; both
        // UK and GB are listed.
        gdpr_zones = new string[]
        {
            "AT", "BE", "BG", "CH", "CY",
            "CZ", "DE", "DK", "EE", "ES",
            "FI", "FR", "GR", "HR", "HU",
            "IE", "IT", "LT", "LU", "LV",
            "MT", "NL", "PL", "PT", "RO",
            "SE", "SI", "SK", "UK",

            "GB"
        };
    }

    public static bool ShouldAskConsent()
    {
        return false;
    }

    /// <summary>
    /// Consent is stored in plain PlayerPrefs, unlike the ObscuredPrefs keys used elsewhere in this
    /// class.
    /// </summary>
    public void OnGDPRConsent()
    {
        PlayerPrefs.SetInt("agreed_gdpr", 1);
        GDPRPopup.SetActive(false);
    }
    
    public void OnPolicy()
    {
    }

    public void OnSubscriptionTerms()
    {
    }
    
    public void GameplayStart()
    {
        panelShield.SetActive(false);

        // Counts every round ever started, kept across sessions.
        ObscuredPrefs.SetInt("totalRoundsCounter", ObscuredPrefs.GetInt("totalRoundsCounter") + 1);
        
        if (panelStart.activeSelf)
        {
            panelStart.GetComponent<ButtonsAnimator>().HidePanel();
        }

        tutorHand.SetActive(false);

        // Fading from the logo's current alpha avoids a jump when the start-up fade is still
        // running; bestText fades in step and both are deactivated at the end.
        LeanTween.value(gameObject, logo.GetComponent<Image>().color.a, 0.0f, 0.5f).setOnUpdate((float val) =>
        {
            logo.GetComponent<Image>().color = new Color(1, 1, 1, val);
            bestText.GetComponent<Text>().color = new Color(1, 1, 1, val);
        }).setOnComplete(() =>
        {
            logo.SetActive(false);
            bestText.SetActive(false);
        });

        buttonSettings.transform.GetChild(0).GetComponent<ButtonAvailSwitcher>().Activate(true);

        scoreText.SetActive(true);
        // The score is made invisible here and faded in 1 s later together with the progress bar.
        scoreText.GetComponent<Text>().color = new Color(1, 1, 1, 0);


        if (ObscuredPrefs.GetBool("levelMode"))
        {
            progressBar.SetActive(true);
            // A duration of 0 makes FadeGO set alpha at once, so the bar is active yet invisible
            // until the delayed fade.
            FadeGO(progressBar, 0.0f, 0.0f);
        }

        LeanTween.delayedCall(gameObject, 1.0f, () =>
        {
            FadeGO(progressBar, 1.0f, 2.0f);
                FadeGO(scoreText, 1.0f, 2.0f);
        }); 


        letterChallenge.SetActive(false);
    }

    public void GameOver()
    {
        buttonRewardedAd.GetComponentInChildren<Text>().text = "+" + GlobalManager.gemsReward;
    
        ProcessScore();
        buttonSettings.SetActive(false);
        panelEnd.SetActive(true);

        bestText.transform.parent = scoreText.transform;
        bestText.transform.localPosition = new Vector3(0, -110, 0);

        // The best-score line is shown only in endless mode.
        bestText.SetActive(!ObscuredPrefs.GetBool("levelMode"));

        Destroy(buttonRewardedAd);
        Destroy(buttonRewardedAdLevelMode);


        // Achievement 3 is reported only when this round's score beats the stored ach3 value.
        if (ObscuredPrefs.GetInt("ach3") < ObscuredPrefs.GetInt("score"))
        {
            Achievements.ReportAchievement(3, ObscuredPrefs.GetInt("score"));
        }

        if (ObscuredPrefs.GetInt("score") > ObscuredPrefs.GetInt("bestScore"))
        {
            ObscuredPrefs.SetInt("bestScore", ObscuredPrefs.GetInt("score"));
            // The counter is read before it is incremented, so values 3, 5 and 8 mean the 4th, 6th
            // and 9th new record. A rating prompt also needs enough rounds this session and
            // Time.time, seconds since start-up, above the configured delay.
            int bestScoreCounter = ObscuredPrefs.GetInt("bestScoreCounter");
            ObscuredPrefs.SetInt("bestScoreCounter", bestScoreCounter + 1);
            bestText.GetComponent<Text>().text = "新记录！";
            if (!ObscuredPrefs.GetBool("neverAskToRate"))
            {
                if ((bestScoreCounter == 3 ||
                     bestScoreCounter == 5 ||
                     (bestScoreCounter == 8)) &&
                    (GlobalManager.roundCounter >=
                     ObscuredPrefs.GetInt("config_roundsBeforeRate"))
                    && Time.time > ObscuredPrefs.GetInt("config_timeBeforeRate"))
                {
                    AskToRate();
                }
            }
        }
        else
        {
            bestText.GetComponent<Text>().text = "最佳: " + ObscuredPrefs.GetInt("bestScore");
        }
        // Whichever text was chosen fades in over 2 s.
        LeanTween.value(gameObject, 0.0f, 1.0f, 2.0f).setOnUpdate((float val) =>
        {
            bestText.GetComponent<Text>().color = new Color(1, 1, 1, val);
        });
    }


    public void LevelComplete()
    {
        ObscuredPrefs.SetInt("deathsInARow", 0);

        if (ObscuredPrefs.GetBool("config_trackAmplitude"))
        { Amplitude.Instance.logEvent("level_completed", new Dictionary<string, object>
            {
                {"level", ObscuredPrefs.GetInt("level")}
            });
        }
        
        buttonRewardedAdLevelMode.GetComponentInChildren<Text>().text = "+" + GlobalManager.gemsReward;
        iconShield.SetActive(false);

        // Starting by name lets the routine be stopped with StopCoroutine using the same string.
        StartCoroutine("LevelCompleteRoutine");
    }

    /// <summary>
    /// Timeline: 1 s, show panel, 1 s, three fireworks 0.25 s apart, 2 s, hide panel, 2 s, then
    /// Restart, about 6.5 s in all. SendMessage reaches only components on this GameObject.
    /// </summary>
    IEnumerator LevelCompleteRoutine()
    {
        yield return new WaitForSeconds(1);

        panelComplete.SetActive(true);

        yield return new WaitForSeconds(1);

        SendMessage("ShootFirework");
        yield return new WaitForSeconds(0.25f);
        SendMessage("ShootFirework");
        yield return new WaitForSeconds(0.25f);
        SendMessage("ShootFirework");

        yield return new WaitForSeconds(2);
        panelComplete.SetActive(false);
        yield return new WaitForSeconds(2);

        Restart();
    }

    void ProcessScore()
    {
        int score = ObscuredPrefs.GetInt("score");
        // totalScore grows by every finished round and feeds achievement 4.
        ObscuredPrefs.SetInt("totalScore", ObscuredPrefs.GetInt("totalScore") + score);
        Achievements.ReportAchievement(4, ObscuredPrefs.GetInt("totalScore"));
        ObscuredPrefs.SetInt("lastScore", score);
        SendMessage("ReportScore", score);

        string scoreCategory;
        // Lower bounds are exclusive: 250 falls in 201_250 and 251 in 251_300. Any score above
        // 600, even 900, is logged as 601_700.
        if (score > 600)
            scoreCategory = "601_700";
        else if (score > 500)
            scoreCategory = "501_600";
        else if (score > 400)
            scoreCategory = "401_500";
        else if (score > 300)
            scoreCategory = "301_400";
        else if (score > 250)
            scoreCategory = "251_300";
        else if (score > 200)
            scoreCategory = "201_250";
        else if (score > 150)
            scoreCategory = "151_200";
        else if (score > 100)
            scoreCategory = "101_150";
        else if (score > 50)
            scoreCategory = "51_100";
        else if (score > 25)
            scoreCategory = "26_50";
        else
            scoreCategory = "0_25";

        if (ObscuredPrefs.GetBool("config_trackAmplitude"))
        { Amplitude.Instance.logEvent("game_end", new Dictionary<string, object>
            {
                {"score", scoreCategory},
                {"time", (DateTime.Now - GetComponent<LevelManager>().gameStartTime).TotalSeconds},
                {"level", ObscuredPrefs.GetInt("level")}
            });
        }
    }

    void AskToRate()
    {
    }

    public void GoToStart()
    {
        Debug.Log("GOTOSTART ++++++++++++++");

        ShowInterstitial();
        Time.timeScale = 1;
        panelSettings.SetActive(false);
        // cancelAll stops every running tween, including pending delayed calls, before this method
        // starts its own.
        LeanTween.cancelAll();
        // Music fades from its current volume to 0 over 1 s.
        LeanTween.value(GetComponentInChildren<AudioSource>().volume, 0, 1.0f).setOnUpdate((float val) =>
        {
            GetComponentInChildren<AudioSource>().volume = val;
        });

        if (panelEnd.activeSelf)
        {
            panelEnd.SetActive(false);
        }

        if (panelComplete.activeSelf)
        {
            panelComplete.SetActive(false);
        }

        GetComponent<PostEffect>().enabled = true;
        // PostEffect intensity rises 0 to 1 with ease-in while the gem counter's backing fades out
        // inversely. On completion GamePlayScene reloads, which resets this scene.
        LeanTween.value(0, 1, 1.0f).setOnUpdate(
            (float value) =>
            {
                Camera.main.GetComponent<PostEffect>().intensity = value;
                giftScene.GetComponentInChildren<PostEffect>().intensity = value;
                GetComponent<LevelManager>().gemsText.transform.parent.GetComponent<Image>().color =
                    new Color(1, 1, 1, 1 - value);

            }).setEaseInQuad().setOnComplete(() => { SceneManager.LoadScene("GamePlayScene");
            GlobalManager.HideBanner(); });

        // These fades are created after cancelAll, so they survive it.
        FadeGO(bannerNoAds, 0, 0.25f);
        FadeGO(progressBar, 0, 0.25f);
        FadeGO(panelStart, 0, 0.25f);
    }

    private void Update()
    {
        // Any mouse or touch release while the tutorial is unfinished marks it finished, so the
        // first tap ends it.
        if(!ObscuredPrefs.GetBool("tutorialFinished") && Input.GetMouseButtonUp(0))
        {
            ObscuredPrefs.SetBool("tutorialFinished", true);
        }
    }

    public void OnFinishTutorial()
    {
    }

    public void GoToSelector()
    {
        GlobalManager.loadedIAP = GlobalManager.loadedConfig = true;

        LeanTween.cancelAll();
        panelShield.SetActive(false);
        GlobalManager.HideBanner();
        panelStart.GetComponent<ButtonsAnimator>().HidePanel();
        GetComponent<PostEffect>().enabled = true;
        // One tween drives both values over 0.5 s: music goes 1 to 0 while the effect goes 0 to 1,
        // then the selector scene loads.
        LeanTween.value(gameObject, 1.0f, 0.0f, 0.5f).setOnUpdate((float val) =>
        {
            GetComponentInChildren<AudioSource>().volume = val;
            Camera.main.GetComponent<PostEffect>().intensity = 1 - val;
        }).setOnComplete(() =>
        {
            SceneManager.LoadScene("CharSelectorScene");
        });

        FadeGO(GetComponent<LevelManager>().gemsText.gameObject, 0, 0.25f);
        FadeGO(letterChallenge, 0, 0.25f);
    }

    public void OnSettings()
    {
        Debug.Log("ONSETTINGS");
        // FadeIn must run before the intensity tween below, because it cancels every tween on this
        // GameObject.
        FadeIn(true);

        // Each object is checked for null before it is hidden.
        if (panelStart != null)
        {
            panelStart.SetActive(false);
        }

        if (panelEnd != null)
        {
            panelEnd.SetActive(false);
        }

        if (buttonSettings != null)
        {
            buttonSettings.SetActive(false);
        }

        if (logo != null)
        {
            logo.SetActive(false);
        }

        if (bestText != null)
        {
            bestText.SetActive(false);
        }

        // Disabling LevelManager stops its Update while settings are open.
        GetComponent<LevelManager>().enabled = false;


        // 0.05 s is far shorter than FadeIn's 0.5 s blur, so this fires before time scale drops to
        // 0.
        LeanTween.delayedCall(0.05f, () =>
        {
            panelSettings.SetActive(true);
            buttonMute.transform.GetChild(0).GetComponent<ButtonAvailSwitcher>().Activate(AudioListener.volume > 0);
            buttonVibro.transform.GetChild(0).GetComponent<ButtonAvailSwitcher>().Activate(!ObscuredPrefs.GetBool("noVibro"));
        });

        // setIgnoreTimeScale keeps this tween running after the pause, then disables this object's
        // PostEffect.
        LeanTween.value(gameObject, Camera.main.GetComponent<PostEffect>().intensity, 0.0f, 1.0f)
            .setOnUpdate((float value) => { Camera.main.GetComponent<PostEffect>().intensity = value; }).setEaseOutQuad()
            .setIgnoreTimeScale(true).setOnComplete(() => { GetComponent<PostEffect>().enabled = false; });
    }

    public void OnCloseSettings()
    {
        // The tutorial hand comes back if settings were opened before the first tap.
        if(ObscuredPrefs.GetBool("tutorialFinished")==false)
        {
            tutorHand.SetActive(true);
        }

        // Restores time scale that FadeIn set to 0 when it paused.
        Time.timeScale = 1;
        FadeOut();
        panelSettings.SetActive(false);
        panelGift.SetActive(false);
        GetComponent<LevelManager>().enabled = true;
        // Menu parts return only when no round has started; the logo is reset to opaque because
        // earlier fades may have left it transparent.
        var sceneStarted = GetComponent<LevelManager>().gameStarted;
        panelStart.SetActive(!sceneStarted);
        logo.SetActive(!sceneStarted);
        logo.GetComponent<Image>().color = Color.white;
        bestText.SetActive(!sceneStarted);
        buttonSettings.SetActive(true);

        giftScene.SetActive(false);

        if(GetComponent<LevelManager>().gameStarted==false)
        {
            letterChallenge.SetActive(true);
        }
    }

    public void OnButtonDown()
    {
        GlobalManager.sfx.PlaySound("buttonDown");
    }

    public void OnButtonUp()
    {
        GlobalManager.sfx.PlaySound("buttonUp");
    }
    

    public void OnAchievements()
    {
        SendMessage("ShowAchievements");
    }

    public void OnLeaderboard()
    {
        SendMessage("ShowLeaderboard");
    }

    public void OnShare()
    {
        // The PNG overwrites the same file in persistentDataPath on every share, and NativeShare
        // receives its path.
        byte[] bytes = GetComponent<LevelManager>().screenShotTex.EncodeToPNG();
        string filePath = Application.persistentDataPath + "/screenshot.png";
        File.WriteAllBytes(filePath, bytes);

        GetComponent<NativeShare>()
            .Share("I got " + ObscuredPrefs.GetInt("score") + " in #AxeClimber game! Can you beat me?",
                filePath,
                "http://studio.example", "Axe Climber");
    }


    public void OnGift()
    {
        GlobalManager.HideBanner();

        // Re-enables gift buttons that an earlier OnCollectGift disabled.
        foreach (var button in panelGift.GetComponentsInChildren<Button>())
        {
            button.interactable = true;
        }

        panelStart.SetActive(false);
        panelEnd.SetActive(false);
        buttonSettings.SetActive(false);
        logo.SetActive(false);
        bestText.SetActive(false);
        letterChallenge.SetActive(false);

        // Gameplay input is stopped while the gift scene is up.
        GetComponent<LevelManager>().enabled = false;
        tutorHand.SetActive(false);
        giftScene.SetActive(true);

        Destroy(buttonGift2x);

        panelGift.SetActive(true);
    }
    public void OnCollectGift(int amount)
    {
        // Dims every image except those whose parent is the close button, and every text, by 0.6
        // alpha; all buttons are then locked so only one gift is taken.
        foreach (var img in panelGift.GetComponentsInChildren<Image>())
        {
            if (img.transform.parent.gameObject != buttonCloseGift)
            {
                img.color -= new Color(0, 0, 0, 0.6f);
            }
        }

        foreach (var txt in panelGift.GetComponentsInChildren<Text>())
        {
            txt.color -= new Color(0, 0, 0, 0.6f);
        }

        foreach (var button in panelGift.GetComponentsInChildren<Button>())
        {
            button.interactable = false;
        }

        giftRewardText.SetActive(true);
        giftRewardText.GetComponentInChildren<Text>().text = "+" + amount;
        // Gems are granted by GiftFlow, not here; this only shows the amount.
        StartCoroutine("GiftFlow", amount);
        SendMessage("OnGiftMessage");
    }

    /// <summary>
    /// After 2 s, adds one gem every 0.1 s, saving and refreshing each step; amount 20 takes about
    /// 4 s. If the object is destroyed mid-flow, only the gems already added are kept. Zero or less
    /// adds nothing.
    /// </summary>
    IEnumerator GiftFlow(int amount)
    {
        yield return new WaitForSeconds(2f);
        
        for (int i = 0; i < amount; i++)
        {
            GlobalManager.sfx.PlaySound("gemCollected");
            ObscuredPrefs.SetInt("gems", ObscuredPrefs.GetInt("gems") + 1);
            GetComponent<LevelManager>().RefreshGems();
            yield return new WaitForSeconds(0.1f);
        }
    }

    public void OnFacebook()
    {
        // The reward comes 2 s after the link opens, and the clicked flag is saved at once so
        // Start hides the button next time.
        LeanTween.delayedCall(2.0f, () =>
        {
            ObscuredPrefs.SetInt("gems", ObscuredPrefs.GetInt("gems") + 50);
            GetComponent<LevelManager>().RefreshGems();
            GlobalManager.sfx.PlaySound("gemCollected");
            Destroy(buttonFacebook);
        });

        ObscuredPrefs.SetBool("clickedFacebook", true);
        Application.OpenURL("fb://profile/000000000000000");
    }

    public void OnInstagram()
    {
        LeanTween.delayedCall(2.0f, () =>
        {
            ObscuredPrefs.SetInt("gems", ObscuredPrefs.GetInt("gems") + 50);
            GetComponent<LevelManager>().RefreshGems();
            GlobalManager.sfx.PlaySound("gemCollected");
            Destroy(buttonInsta);
        });

        ObscuredPrefs.SetBool("clickedInsta", true);
        Application.OpenURL("instagram://user?username=studio_example");
    }

    public void OnMute()
    {
        // Only an exact volume of 1 counts as unmuted; a mid-fade value such as 0.6 takes the else
        // branch and fades up. Both tweens ignore time scale so they run while settings pause the
        // game.
        if (AudioListener.volume == 1)
        {
            LeanTween.value(AudioListener.volume, 0.0f, 1.0f).setOnUpdate((float val) =>
            {
                AudioListener.volume = val;
            }).setIgnoreTimeScale(true);
            buttonMute.transform.GetChild(0).GetComponent<ButtonAvailSwitcher>().Activate(false);
            ObscuredPrefs.SetFloat("vol", 0.0f);
        }
        else
        {
            LeanTween.value(AudioListener.volume, 1.0f, 1.0f).setOnUpdate((float val) =>
            {
                AudioListener.volume = val;
            }).setIgnoreTimeScale(true);
            buttonMute.transform.GetChild(0).GetComponent<ButtonAvailSwitcher>().Activate(true);
            ObscuredPrefs.SetFloat("vol", 1.0f);
        }
    }

    public void FadeIn(bool pause = false)
    {
        // Cancelling every tween on this GameObject, including FadeGO fades, keeps two blur tweens
        // from fighting.
        LeanTween.cancel(gameObject);
        GetComponent<SuperBlur.mYSuperBlur>().enabled = true;
        LeanTween.value(gameObject, 0.0f, 1.0f, 0.5f).setOnUpdate((float val) =>
        {
            GetComponent<SuperBlur.mYSuperBlur>().interpolation = val;
        }).setOnComplete(() =>
        {
            // The pause happens only after the 0.5 s blur has finished.
            if (pause)
            {
                Time.timeScale = 0;
            }
        });
    }

    public void FadeOut()
    {
        // Time scale is restored first so the scaled-time blur tween can advance from the current
        // blur level back to 0.
        Time.timeScale = 1;
        LeanTween.cancel(gameObject);
        LeanTween.value(gameObject, GetComponent<SuperBlur.mYSuperBlur>().interpolation, 0.0f, 0.5f)
            .setOnUpdate((float val) =>
            {
                GetComponent<SuperBlur.mYSuperBlur>().interpolation = val;
            }).setOnComplete(() => { GetComponent<SuperBlur.mYSuperBlur>().enabled = false; });
    }

    public void OnVibro()
    {
        // The button shows as active when vibration is on, that is, when noVibro is false.
        ObscuredPrefs.SetBool("noVibro", !ObscuredPrefs.GetBool("noVibro"));
        buttonVibro.transform.GetChild(0).GetComponent<ButtonAvailSwitcher>().Activate(!ObscuredPrefs.GetBool("noVibro"));
    }

    /// <summary>
    /// Reachable only from the component's context menu in the Unity editor.
    /// </summary>
    [ContextMenu("Clear Player Prefs")]
    private void ClearPlayerPrefs()
    {
        ObscuredPrefs.DeleteAll();
    }

    public void OnBuyNoAds()
    {
        // The progress panel is handed to the purchaser as objToHide; OnPurchaseFinished also
        // hides it.
        progressPanel.SetActive(true);
        GlobalManager.purchaser.objToHide = progressPanel;
        GlobalManager.purchaser.buyingNoAdsFromBanner = false;
        GlobalManager.purchaser.BuyNoAds();
    }

    public void OnBuyNoAdsBanner()
    {
        progressPanel.SetActive(true);
        GlobalManager.purchaser.objToHide = progressPanel;
        GlobalManager.purchaser.buyingNoAdsFromBanner = true;
        GlobalManager.purchaser.BuyNoAdsBanner();
    }

    public void OnBuySub()
    {
        progressPanel.SetActive(true);
        GlobalManager.purchaser.objToHide = progressPanel;
        GlobalManager.purchaser.BuySub();
    }

    public void OnCloseSub()
    {
        panelSubscription.SetActive(false);
        // The banner comes back only for players without noads and only during a round.
        if (!ObscuredPrefs.GetBool("noads"))
        {
            if (GetComponent<LevelManager>().gameStarted)
            {
                GlobalManager.ShowBanner();
            }
        }
    }

    public void OnRestorePurchases()
    {
        progressPanel.SetActive(true);
        GlobalManager.purchaser.objToHide = progressPanel;
        GlobalManager.purchaser.RestorePurchases();
    }

    public void OnRate()
    {
        ObscuredPrefs.SetBool("rated", true);
    }

    public void OnSwitchMode()
    {
        // The button is locked so repeated taps cannot switch twice during the scene reload.
        buttonMode.GetComponent<Button>().interactable = false;
        if (!ObscuredPrefs.GetBool("levelMode")) //currently endless
        {
            // Entering level mode parks the endless best and starts level mode at 0; leaving
            // restores the parked endless best and drops the level-mode value.
            ObscuredPrefs.SetInt("bestScoreEndless", ObscuredPrefs.GetInt("bestScore"));
            ObscuredPrefs.SetInt("bestScore", 0);
        }
        else
        {
            ObscuredPrefs.SetInt("bestScore", ObscuredPrefs.GetInt("bestScoreEndless"));
        }
        GlobalManager.SetLevelMode(!ObscuredPrefs.GetBool("levelMode"));
        GoToStart();
    }

    public void OnRewardedAd()
    {
    }

    public void OnRewardedAdGift()
    {
    }

    public void OnGetShield()
    {
    }

    public void OnSecondChance()
    {
    }

    public void OnSkipLevel()
    {
    }

    public void ActivateShield()
    {
        panelShield.SetActive(false);
        // One revive is granted and shown by the shield icon; LevelComplete hides the icon.
        GetComponent<LevelManager>().revives = 1;
        iconShield.SetActive(true);
    }

    public void StoreRewardedViewTime()
    {
    }

    public void OnCrossPromoTapped()
    {
        if (ObscuredPrefs.GetBool("config_trackAmplitude"))
        { Amplitude.Instance.logEvent("crosspromo", new Dictionary<string, object>
            {
                {"crosspromo", "clicked"}
            }
        );
        }
    }

    void ShowInterstitial()
    {
    }

    /// <summary>
    /// With duration 0, alpha is set at once; otherwise each Text and Image tweens from its own
    /// current alpha, keeping RGB. Only active children are found, and the tweens belong to this
    /// GameObject, so FadeIn and FadeOut cancel them.
    /// </summary>
    void FadeGO(GameObject go, float alpha, float duration)
    {
        foreach (var text in go.GetComponentsInChildren<Text>())
        {
            if (duration == 0)
            {
                text.color = new Color(text.color.r, text.color.g, text.color.b, alpha);
                continue;
            }

            LeanTween.value(gameObject, text.color.a, alpha, duration).setOnUpdate((float val) =>
            {
                text.color = new Color(text.color.r, text.color.g, text.color.b, val);
            });
        }

        foreach (var img in go.GetComponentsInChildren<Image>())
        {
            if (duration == 0)
            {
                img.color = new Color(img.color.r, img.color.g, img.color.b, alpha);
                continue;
            }

            LeanTween.value(gameObject, img.color.a, alpha, duration).setOnUpdate((float val) =>
            {
                img.color = new Color(img.color.r, img.color.g, img.color.b, val);
            });
        }
    }

    void Restart()
    {
        // Advances the level capped at maxLevel; at the last level the same level replays.
        ObscuredPrefs.SetInt("level", Mathf.Min(ObscuredPrefs.GetInt("level") + 1, GlobalManager.maxLevel));
        GoToStart();
    }

    public void OnPurchaseFinished()
    {
        progressPanel.SetActive(false);
    }

    public void SetLevel(Button button)
    {
        int level;

        // Only whole numbers from 1 to maxLevel are accepted; anything else does nothing.
        if (int.TryParse(button.GetComponentInChildren<InputField>().text, out level) && level > 0 && level <= GlobalManager.maxLevel)
        {
            // Leaving endless mode parks its best score, as OnSwitchMode does.
            if (!ObscuredPrefs.GetBool("levelMode"))
                ObscuredPrefs.SetInt("bestScoreEndless", ObscuredPrefs.GetInt("bestScore"));
            GlobalManager.SetLevelMode(true);
            ObscuredPrefs.SetInt("level", level);
            // Scores are cleared so the jump starts level mode with no carried best.
            ObscuredPrefs.SetInt("bestScore", 0);
            ObscuredPrefs.SetInt("lastScore", 0);
            GoToStart();
        }
    }

    public void ShowSubscriptionScreen(string price)
    {
        panelSubscription.SetActive(true);
        // The price string is placed into the trial text as given.
        panelSubscription.GetComponent<SubscriptionPan>().buttonText.text =
            "3 days free trial then " + price + "/ week";
        GlobalManager.HideBanner();
    }

    public void ShowSubScreenFromSettings()
    {
        // Closing settings first restores time scale and LevelManager before the subscription
        // panel opens; the price comes from the saved subPrice key.
        OnCloseSettings();
        panelSubscription.SetActive(true);
        panelSubscription.GetComponent<SubscriptionPan>().buttonText.text =
            "" + ObscuredPrefs.GetString("subPrice") + "/ week";
        GlobalManager.HideBanner();
    }
}

public partial class UIManager
{
    /// <summary>
    /// Scene objects assigned in the Inspector; most methods expect them set, and a few are
    /// destroyed at runtime.
    /// </summary>
    public GameObject progressPanel, tutorHand, panelStart, logo, panelShield, bestText, scoreText, buttonInsta,
        buttonFacebook, buttonMode, letterChallenge, GDPRPopup, buttonSettings, progressBar, panelEnd, buttonRewardedAd,
        buttonRewardedAdLevelMode, iconShield, panelComplete, panelSettings, buttonMute, buttonVibro, giftScene,
        bannerNoAds, panelGift, buttonGift2x, buttonCloseGift, giftRewardText, panelSubscription, loadingScreen;
    /// <summary>
    /// Region codes filled by the static constructor.
    /// </summary>
    static string[] gdpr_zones;
}
