/*
 * Builds a character selection screen in which character models stand on rings that the player
 * spins, selects from, unlocks or buys. Awake creates the models, stores them in one list indexed
 * by global character number, and records one selected model per ring. Update turns the active
 * ring from touch or mouse drag, slows and snaps it, and selects the model with the lowest z.
 * SelectCharacter then refreshes the buttons, the achievement bar and the gem display. Unlock
 * flags live in a stored digit string read and written by the static helpers, and purchase results
 * come back through PurchaserCallback, which OnDestroy unsubscribes.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.Analytics;


public partial class CharacterPicker : MonoBehaviour
{

    /// <summary>
    /// Sets the model count of each ring before any static helper runs. The global index space is
    /// their sum, 15 + 7 = 22, which is also the minimum length the helpers accept for the stored
    /// unlock string.
    /// </summary>
    static CharacterPicker()
    {
        totalChars = new int[] { 15, 7 };
    }

    void Awake()
    {

        // There is one ring per entry in totalChars, and selectedCharacter is sized the same way,
        // so both arrays follow that table's length.
        wheels = new GameObject[totalChars.Length];

        coinText.text = "" + ObscuredPrefs.GetInt("gems");

        // Reports the number of unlocked first-ring characters minus one as progress for
        // achievement 5. With only index 0 unlocked, this reports 0.
        Achievements.ReportAchievement(5, AvailableCharsNumber()-1);

        ObscuredPrefs.SetBool("animateCharButton", false);
        GlobalManager.characterPicker = this;
        // The matching unsubscription is in OnDestroy, so the handler is removed when the picker
        // is destroyed.
        GlobalManager.purchaser.BoughtEvent += PurchaserCallback;
        

        // Orders transparent objects by depth along the camera's view axis rather than by distance
        // from the camera position.
        Camera.main.transparencySortMode = TransparencySortMode.Orthographic;

        this.characters = new List<GameObject>();
        this.selectedCharacter = new GameObject[totalChars.Length];

        // This saved global index later decides the active ring, the first selection and the
        // starting rotation.
        int currentChar = ObscuredPrefs.GetInt("currentCharacter");

        for (int w = 0; w < wheels.Length; w++)
        {
            wheels[w] = new GameObject();
            
            // The radius is 2 on the first ring and 1 on the second. Starting at angle -π/2 puts
            // the first model at (0, 0, -radius), the lowest z on its ring, so it starts out
            // selected.
            float radius = 2;
            float shift = Mathf.PI / 2;
            int charInWheel = 0;

            if (w==1)
            {
                // charInWheel starts at the global index of the wheel's first character, so
                // resource names, unlock indices and places in characters stay global across wheels.
                charInWheel = totalChars[w-1];
                while (characters.Count < charInWheel) characters.Add(null);
                radius = 1;
            }
            if (w == 2)
            {
                charInWheel = totalChars[w - 2]+ totalChars[w-1];
            }



            int total = totalChars[w];
            
            // Without the subscription flag the first wheel drops its last 3 slots, so those
            // models are never created and their places in characters stay empty.
            if(!ObscuredPrefs.GetBool("config_sub"))
                if(w==0)
                    total -= 3;

            // The loop steps the angle by 2π/total. The 0.02 margin keeps float rounding from
            // adding a slot at a full turn. With 12 models the step is π/6, and k·π/6 < 2π − 0.02
            // holds for k = 0..11, which gives exactly 12 models.
            for (float i = -shift; i < Mathf.PI * 2 - shift - 0.02f; i += (Mathf.PI * 2 / total))
            {

                // Loads the prefab by global index, for example "CharModel15" for the second
                // ring's first model.
                GameObject model = (GameObject)GameObject.Instantiate(Resources.Load("CharModel" + charInWheel));

                // Strips every AudioSource so the preview models play no sound.
                foreach (var source in model.GetComponents<AudioSource>()) 
                {
                    Destroy(source);
                }
                // The animator stays off and frozen until SelectCharacter enables it for the
                // selected model.
                model.GetComponent<Animator>().enabled = false;
                model.GetComponent<Animator>().speed = 0;
                this.characters.Add(model);
                // Places the model on the circle. At i = 0 with radius 2, it lands at (2, 0, 0).
                model.transform.position = new Vector3(Mathf.Cos(i) * radius, 0, Mathf.Sin(i) * radius);
                model.transform.parent = wheels[w].transform;
                model.transform.localScale = new Vector3(scaleUnselected, scaleUnselected, scaleUnselected);
                // Turns the model by −i in degrees, so i = π/2 gives a y angle of −90° and each
                // model's facing follows its place on the ring.
                model.transform.localEulerAngles = -Vector3.up * i * 180 / Mathf.PI;
                // Locked models are darkened here; ShowCharacter brightens them again when they
                // are unlocked.
                if (!IsCharacterAvailable(charInWheel))
                {
                    HideCharacter(model);
                }

                model.GetComponent<CharacterModel>().axe.SetActive(false);
                model.GetComponent<CharacterModel>().handle.SetActive(false);

                charInWheel ++;
            }
            
            wheels[w].transform.parent = transform;
            // Each ring is offset along x by distBetweenWheels times its index, and the camera
            // later moves to that x.
            wheels[w].transform.localPosition += Vector3.right * distBetweenWheels * w;

            // The default selection is the ring's first model: characters[0] for ring 0 and
            // characters[15] for ring 1, because the null padding keeps the indexes global.
            selectedCharacter[w] = characters[0];
            if(w>0)
                selectedCharacter[w] = characters[totalChars[w-1]];
        }

        activeWheel = 0;
        // Picks the wheel holding the saved character by comparing against cumulative counts; with
        // counts 15 and 7, index 15 lands on wheel 1.
        if(currentChar>=totalChars[0])
            activeWheel++;
        if (currentChar >= totalChars[0] + totalChars[1])
            activeWheel++;

        // The Prev button is disabled on the first ring and the Next button on the last.
        if (activeWheel == 0)
            buttonPrev.interactable = false;
        else if (activeWheel == wheels.Length - 1)
            buttonNext.interactable = false;

        // A saved character with no model here (12–14 without the subscription flag) selects its
        // wheel's first one instead.
        if (characters[currentChar] == null)
            currentChar = characters.IndexOf(selectedCharacter[activeWheel]);
        // Indexes characters by the saved global index, which is each model's place in the list.
        SelectCharacter(characters[ currentChar]);

        // Moves the camera only along x, so it sits over the active ring.
        Camera.main.transform.position += Vector3.right * (wheels[activeWheel].transform.position.x - Camera.main.transform.position.x);
        wheelTitle.text = wheelsTitles[activeWheel];

        // Converts the global index to a place within the ring. For example, saved index 17
        // becomes 2 on ring 1.
        int rotateToChar = currentChar;
        if (activeWheel > 0)
            rotateToChar -= totalChars[0];
        if (activeWheel > 1)
            rotateToChar -= totalChars[1];


        // Turns the ring by the local index times 360°/childCount. On ring 1, with 7 models, index
        // 2 gives about 102.9°. Without the subscription flag, ring 0 has 12 children, so each
        // slot is 30°.
        wheels[activeWheel].transform.Rotate(new Vector3(0, Mathf.PI * 2 / wheels[activeWheel].transform.childCount * 180/Mathf.PI * rotateToChar, 0));

        // Update multiplies the speed by this factor every frame, so after 10 frames a spin keeps
        // about 0.9^10 ≈ 35% of its speed.
        dragCoef = 0.9f;


        buttonRewardedAd.GetComponentInChildren<Text>().text = "+" + GlobalManager.gemsReward;


    }

    void Start()
    {
        
    }

    /// <summary>
    /// Enables or disables both rewarded-video buttons. When they are unavailable, every child
    /// image and text is faded to half alpha while its RGB is kept.
    /// </summary>
    public void OnRVAvailable(bool avail)
    {
        buttonRVChar.GetComponent<Button>().interactable = avail;
        buttonRewardedAd.GetComponent<Button>().interactable = avail;

        float alpha = avail ? 1 : 0.5f;


        foreach (Image img in buttonRVChar.GetComponentsInChildren<Image>())
        {
            img.color = new Color(img.color.r,img.color.g,img.color.b, alpha);
        }

        foreach (Text txt in buttonRVChar.GetComponentsInChildren<Text>())
        {
            txt.color = new Color(txt.color.r, txt.color.g, txt.color.b, alpha);
        }

        foreach (Image img in buttonRewardedAd.GetComponentsInChildren<Image>())
        {
            img.color = new Color(img.color.r, img.color.g, img.color.b, alpha);
        }

        foreach (Text txt in buttonRewardedAd.GetComponentsInChildren<Text>())
        {
            txt.color = new Color(txt.color.r, txt.color.g, txt.color.b, alpha);
        }
    }

    /// <summary>
    /// Refreshes the gem count and the state of the roulette and unlock buttons for the active
    /// ring's selected model.
    /// </summary>
    public void RefreshGems()
    {
        coinText.text = "" + ObscuredPrefs.GetInt("gems");


        float alpha = 0.5f;

        // Roulette needs at least rouletteCost gems; the button is dimmed and disabled below that.
        if (ObscuredPrefs.GetInt("gems") >= GlobalManager.rouletteCost)
            alpha = 1;
        foreach (Image img in buttonRoulette.GetComponentsInChildren<Image>())
        {
            img.color = new Color(img.color.r, img.color.g, img.color.b, alpha);
        }

        foreach (Text txt in buttonRoulette.GetComponentsInChildren<Text>())
        {
            txt.color = new Color(txt.color.r, txt.color.g, txt.color.b, alpha);
        }


        buttonRoulette.GetComponent<Button>().interactable = ObscuredPrefs.GetInt("gems") >= GlobalManager.rouletteCost;

        // This is the selected model's global index, which decides the unlock price rule below.
        int index = characters.IndexOf(selectedCharacter[activeWheel]);

        alpha = 0.5f;

        // Indexes 0 to 11 cost 400 gems. Above 11 the button reads "VIP" and stays enabled
        // whatever the gem count; for example, index 12 with 0 gems is still enabled. BuyForGems
        // then sends these to the subscription path.
        if (ObscuredPrefs.GetInt("gems") >= 400 || index > 11)
            alpha = 1;
        foreach (Image img in buttonUnlockChar.GetComponentsInChildren<Image>())
        {
            img.color = new Color(img.color.r, img.color.g, img.color.b, alpha);
        }

        foreach (Text txt in buttonUnlockChar.GetComponentsInChildren<Text>())
        {
            txt.color = new Color(txt.color.r, txt.color.g, txt.color.b, alpha);
        }

        buttonUnlockChar.GetComponent<Button>().interactable = ObscuredPrefs.GetInt("gems") >= 400 || index > 11;

        buttonUnlockChar.GetComponentInChildren<Text>().text = (index <= 11 ? "" + 400 : "VIP");
    }

    /// <summary>
    /// Multiplies the colour of each material that has _Color by 0.2. Reading renderer.material
    /// gives each renderer its own material instance, so other objects are unaffected.
    /// </summary>
    void HideCharacter(GameObject character)
    {

        foreach (MeshRenderer rend in character.GetComponentsInChildren<MeshRenderer>())
        {
            if (rend.material.HasProperty("_Color"))
            {
                rend.material.color = rend.material.color * 0.2f;
            }
        }
    }

    

    /// <summary>
    /// Tweens each colour to five times its current value over 1.2 s, which undoes the 0.2 factor
    /// from HideCharacter (0.2 × 5 = 1), then plays the reveal sound.
    /// </summary>
    void ShowCharacter(GameObject character)
    {
        foreach (MeshRenderer rend in character.GetComponentsInChildren<MeshRenderer>())
        {
            if (rend.material.HasProperty("_Color"))
            {
                LeanTween.color(rend.gameObject, rend.material.color * 5, 1.2f);
            }
        }
        GlobalManager.sfx.PlaySound("revealCharacter");
    }

    void SelectCharacter(GameObject go)
    {
        // The old selection is shrunk, clicked and frozen only when it differs from the new model,
        // so reselecting the same model on a ring change plays no click.
        if (selectedCharacter[activeWheel] && selectedCharacter[activeWheel] != go)
        {
            LeanTween.cancel(selectedCharacter[activeWheel]);
            LeanTween.scale(selectedCharacter[activeWheel], new Vector3(scaleUnselected, scaleUnselected, scaleUnselected), 0.3f).setEase(LeanTweenType.easeInOutCubic);
            GlobalManager.sfx.PlaySound("click");

            selectedCharacter[activeWheel].GetComponent<Animator>().speed = 0;
        }

        selectedCharacter[activeWheel] = go;
        selectedCharacter[activeWheel].GetComponent<Animator>().enabled = true;
        selectedCharacter[activeWheel].GetComponent<Animator>().speed = 1;

        // Stores the selected global index as buyCharIndex, which OnBuyCharacter later sends to
        // the purchaser.
        ObscuredPrefs.SetInt("buyCharIndex", characters.IndexOf(selectedCharacter[activeWheel]));

        // Cancels running tweens first, so a pending shrink cannot fight the grow tween.
        LeanTween.cancel(selectedCharacter[activeWheel]);
        LeanTween.scale(go, new Vector3(scaleSelected, scaleSelected, scaleSelected), 0.4f).setEase(LeanTweenType.easeInOutCubic);

        int charIndex = characters.IndexOf(selectedCharacter[activeWheel]);


        // A character counts as video-unlockable only when the config flag is set and its global
        // index is listed in RVChars.
        bool isCharRV = ObscuredPrefs.GetBool("config_RVUsers") && System.Array.IndexOf( RVChars, charIndex) > -1;
        
        // For a locked first-ring character outside roulette, exactly one of the gem and video
        // unlock buttons is shown, chosen by isCharRV.
        buttonUnlockChar.SetActive(!IsCharacterAvailable(charIndex) && !isRoulette && activeWheel == 0 && !isCharRV);
        buttonRVChar.SetActive(!IsCharacterAvailable(charIndex) && !isRoulette && activeWheel == 0 && isCharRV);
        if (buttonRVChar.activeSelf)
        {
            // Shows how many of the 3 required videos were watched for this character.
            buttonRVChar.GetComponentInChildren<Text>().text = "" + ObscuredPrefs.GetInt("RVCharVideosWatched" + charIndex) + "/3";
        }
         buttonChoose.SetActive(IsCharacterAvailable(charIndex) && !isRoulette);



        // The roulette button shows only on the first ring while unlocked first-ring characters
        // number fewer than 15 minus the video characters. For example, with 2 video characters it
        // hides once 13 are unlocked.
        int rvUsersCount = ObscuredPrefs.GetBool("config_RVUsers")? RVChars.Length:0;
        buttonRoulette.SetActive(activeWheel==0 && AvailableCharsNumber() < (totalChars[0]- rvUsersCount));


        CalculateAchievementProgress(charIndex);

        RefreshGems();
    }

    /// <summary>
    /// Shows the progress bar only for a locked character on the second ring, whose unlock is tied
    /// to an achievement.
    /// </summary>
    void CalculateAchievementProgress(int charIndex)
    {
        progressBar.SetActive(!IsCharacterAvailable(charIndex) && activeWheel == 1);
        if(progressBar.activeSelf)
        {
            // Maps a global index to an achievement slot by subtracting the first wheel's size.
            int achNum = charIndex - totalChars[0];

            int current = ObscuredPrefs.GetInt("ach" + achNum);
            int goal = Achievements.achievementsGoals[achNum];

            RectTransform rt = progressBar.transform.GetChild(0).GetComponent<RectTransform>();

            // Sets the fill width to the full width times current/goal. For example, a width of
            // 300 with 5 of 20 gives 75.
            rt.sizeDelta = new Vector2( (progressBar.GetComponent<RectTransform>().sizeDelta.x * current/goal), rt.sizeDelta.y);

            progressBar.GetComponentInChildren<Text>().text = "" + current + "/" + goal;


            // Chooses a fixed caption by matching text in the English achievement description; a
            // description with no match leaves the caption empty.
            string txt = "";

            if (Achievements.achievementDesc[achNum].Contains("Hit 20 eagles"))
                txt = "击中20只老鹰";
            else if (Achievements.achievementDesc[achNum].Contains("Avoid 30 avalanches"))
                txt = "避免30次雪崩";
            else if (Achievements.achievementDesc[achNum].Contains("Buy 5 classic characters"))
                txt = "购买5个角色";
            else if (Achievements.achievementDesc[achNum].Contains("Score 10 000 points"))
                txt = "累计获得10000分";
            else if (Achievements.achievementDesc[achNum].Contains("Score 350 points in a single game"))
                txt = "在一场比赛中获得350分";
            else if (Achievements.achievementDesc[achNum].Contains("Pass 40 volcanoes"))
                txt = "通过40次火山";
            else if (Achievements.achievementDesc[achNum].Contains("Use the second chance 5 times"))
                txt = "神秘成就";



            achText.text = txt;
        }


    }

    void Update()
    {

        // While the busy panel is shown, for example during a purchase, the ring neither moves nor
        // changes selection.
        if (busyPanel.activeSelf)
            return;

        if (!isRoulette)
        {
            if (Input.touchCount > 0)
            {
                Touch touch = Input.GetTouch(0);
                if (touch.phase == TouchPhase.Moved)
                {
                    // A touch sets the speed directly from the frame's finger movement, scaled by
                    // 0.1.
                    wheelSpeed = Input.GetTouch(0).deltaPosition.x * 0.1f;
                }
            }

            if (Input.GetMouseButtonDown(0))
            {
                prevMousePos = Input.mousePosition;

            }
            if (Input.GetMouseButton(0))
            {
                // Mouse drag speed is scaled by 12/count. On ring 1, with 7 models, each pixel
                // gives about 0.171°, against 0.08° on ring 0 with 15.
                wheelSpeed = (Input.mousePosition - prevMousePos).x * 0.1f * 12 / totalChars[activeWheel];
                prevMousePos = Input.mousePosition;
            }
        }

        // Speed is subtracted from the ring's y angle every frame, so a positive speed turns it
        // toward lower angles.
        wheels[activeWheel].transform.eulerAngles -=new Vector3(0, wheelSpeed, 0);

        wheelSpeed *= dragCoef;

        GameObject lastCharacter = null;

        // Finds the child with the lowest world z and resets each child's height to 0.
        for (int i = 0; i < wheels[activeWheel].transform.childCount; i++)
        {
            GameObject c = wheels[activeWheel].transform.GetChild(i).gameObject;

            if (lastCharacter==null || lastCharacter.transform.position.z > c.transform.position.z)
                lastCharacter = c;

            c.transform.position = new Vector3(c.transform.position.x, 0, c.transform.position.z);
        }

        if (!selectedCharacter[activeWheel])
            selectedCharacter[activeWheel] = lastCharacter;
        // The selection changes only when another model has a strictly lower z than the current
        // one.
        if (lastCharacter.transform.position.z < selectedCharacter[activeWheel].transform.position.z)
        {
            SelectCharacter(lastCharacter);

        }

        // This is the angle of one slot in degrees, for example 360/12 = 30.
        float angleStep = Mathf.PI * 2 / wheels[activeWheel].transform.childCount * 180 / Mathf.PI;
        // Gives the offset past the last slot boundary. For example, y = 75 with a 30° step gives
        // 15.
        float closestAngle = wheels[activeWheel].transform.eulerAngles.y % angleStep;

        // Once a release has slowed below 0.5, the speed is re-aimed at a slot boundary in the
        // direction of travel, as a fraction of the remaining angle. Roulette uses 1/70 to
        // approach slowly; normal mode uses 1/15.
        if (Mathf.Abs(wheelSpeed) < 0.5f && wheelSpeed != 0 && Input.touchCount == 0 && !Input.GetMouseButton(0))
        {
            float target = wheelSpeed > 0 ? wheels[activeWheel].transform.eulerAngles.y + closestAngle : wheels[activeWheel].transform.eulerAngles.y - angleStep + closestAngle;
            if(isRoulette)
                wheelSpeed = (target - wheels[activeWheel].transform.eulerAngles.y)/70;
            else
                wheelSpeed = (target - wheels[activeWheel].transform.eulerAngles.y) / 15;
        }

        // When the ring is stopped and more than 0.5° from any boundary, it is pushed toward the
        // nearer one. With y = 75, step 30 and offset 15, the tie goes to target 60, which gives a
        // speed of (60 − 75)/15 = −1.
        if (!isRoulette && wheelSpeed == 0 && Input.touchCount == 0 && !Input.GetMouseButton(0) && 
            closestAngle > 0.5f && angleStep - closestAngle > 0.5f)
        {

            float target = closestAngle < angleStep - closestAngle ? wheels[activeWheel].transform.eulerAngles.y + closestAngle : wheels[activeWheel].transform.eulerAngles.y - angleStep + closestAngle;
            wheelSpeed = (target - wheels[activeWheel].transform.eulerAngles.y) / 15;

        }

        // In roulette mode the ring halts once its speed drops below 0.02.
        if (isRoulette && Mathf.Abs(wheelSpeed) < 0.02f && wheelSpeed != 0)
        {
            wheelSpeed = 0;
            Debug.Log("HANDLE RANDOM CHAR");
        }
    }


    public void BuyForGems()
    {
        int index = characters.IndexOf(selectedCharacter[activeWheel]);

        // With the subscription flag, indexes above 11 open the subscription screen through OnBack
        // instead of spending gems.
        if(ObscuredPrefs.GetBool("config_sub") && index > 11)
        {
            GlobalManager.showSub = true;
            SendMessage("OnBack");
            buttonUnlockChar.GetComponent<Button>().interactable = false;

            return;
        }

        // Below 400 gems nothing changes. Otherwise the gems are deducted before the unlock is
        // stored.
        if (ObscuredPrefs.GetInt("gems") < 400)
            return;

        ObscuredPrefs.SetInt("gems", ObscuredPrefs.GetInt("gems") - 400);
        makeCharacterAvailable(index);

        ShowCharacter(selectedCharacter[activeWheel]);

        buttonChoose.SetActive(true);
        buttonUnlockChar.SetActive(false);
        RefreshGems();
        // A character bought with gems becomes the current character right away.
        ObscuredPrefs.SetInt("currentCharacter", characters.IndexOf(selectedCharacter[activeWheel]));

        if (ObscuredPrefs.GetBool("config_trackAmplitude"))
            Amplitude.Instance.logEvent("unlock_character", new Dictionary<string, object> { { "char_index", index } });
        
        // Updates achievement 5 with the new first-ring unlock count.
        Achievements.ReportAchievement(5, AvailableCharsNumber()-1);

    }

    public void UnlockRandomChar()
    {
        StartCoroutine("UnlockRandomRoutine");
    }

    IEnumerator UnlockRandomRoutine()
    {



        yield return null;
    }

    /// <summary>
    /// Tweens the ring to charNum slots, where charNum is a place within the active ring, not a
    /// global index.
    /// </summary>
    public void FocusOnChar(int charNum)
    {
        LeanTween.rotateY(wheels[activeWheel], Mathf.PI * 2 / wheels[activeWheel].transform.childCount * 180 / Mathf.PI * charNum, 0.3f).setEaseInOutQuad();
    }

    public void OnChooseChar()
    {
        ObscuredPrefs.SetInt("currentCharacter", characters.IndexOf(selectedCharacter[activeWheel]));
        // OnBack is sent to this GameObject's components to leave the picker.
        SendMessage("OnBack");
    }

    /// <summary>
    /// Handles a purchase result. The character number is parsed from the product id after the
    /// character prefix, and the busy panel is closed afterwards.
    /// </summary>
    void PurchaserCallback(string productId)
    {
        Debug.Log("purchaser callback "+ productId);

        buttonBack.SetActive(true);

        if (productId!=null)
        {
            int index = 999;
            // Reads the number after the product prefix; the range check also rejects 0 and the
            // 999 default is overwritten by TryParse.
            int.TryParse(productId.Substring(Purchaser.kProductIDChar.Length), out index);

            Debug.Log("charIndex???? " + index);

            // Only parsed indexes from 1 to 19 unlock a character; anything else hides the Choose
            // button.
            if (index < 20 && index > 0)
            {
                Debug.Log("purchase successful, unlocking char " + index);
                buttonChoose.SetActive(true);
                

                UnityEngine.Analytics.Analytics.CustomEvent("charBought", new Dictionary<string, object>
                {
                    { "index", index }
                });

                makeCharacterAvailable(index);

                // Reveals the selected model, which is the one whose index OnBuyCharacter passed
                // to the purchaser.
                ShowCharacter(selectedCharacter[activeWheel]);

                ObscuredPrefs.SetInt("currentCharacter", characters.IndexOf(selectedCharacter[activeWheel]));
                
            }
            else
                buttonChoose.SetActive(false);
        }


        // The busy panel closes on every callback, including a null product id, which lets Update
        // respond to input again.
        busyPanel.SetActive(false);
    }

    void OnEnable()
    {
        // Each time the screen is shown, roulette mode and any leftover spin are cleared.
        isRoulette = false;

        wheelSpeed = 0;
        buttonBack.SetActive(true);
        if (wheels[activeWheel] != null)
        {
            // Turns to the saved character's position within the active wheel, as Awake does.
            wheels[activeWheel].transform.eulerAngles = new Vector3(0, Mathf.PI * 2 / wheels[activeWheel].transform.childCount * 180 / Mathf.PI * (ObscuredPrefs.GetInt("currentCharacter") - (activeWheel > 0 ? totalChars[0] : 0)), 0);
        }

        int rvUsersCount = ObscuredPrefs.GetBool("config_RVUsers") ? RVChars.Length : 0;
        buttonRoulette.SetActive(activeWheel == 0 && AvailableCharsNumber() < (totalChars[0] - rvUsersCount));


        RefreshGems();
    }

    /// <summary>
    /// Counts unlocked characters among the first ring's 15, or among all 22 when total is true.
    /// </summary>
    public static int AvailableCharsNumber(bool total = false)
    {
        int availChars = 0;

        int charsToEval = total ? TotalCharsAmount() : totalChars[0];

        for (int i = 0; i < charsToEval; i++)
        {
            if (IsCharacterAvailable(i))
                availChars++;
        }

        return availChars;
    }

    public static int TotalCharsAmount()
    {
        int sum = 0;
        for (int i = 0;  i < totalChars.Length; i ++)
        {
            sum += totalChars[i];
        }
        return sum;
    }


    /// <summary>
    /// Reads the digit at the global index; any digit above 0 means unlocked. A stored string
    /// shorter than 22 is replaced by a default with only index 0 set. A non-digit parses as 0 and
    /// so counts as locked; for example, "1010…" unlocks indexes 0 and 2.
    /// </summary>
    public static bool IsCharacterAvailable(int charIndex)
    {
        string s = ObscuredPrefs.GetString("characters");
        if (s.Length < 22)
        {
            s = "100000000000000000000000000000000000";
        }
        int digit = 0;
        int.TryParse(s[charIndex].ToString(), out digit);

        return (digit > 0);
    }

    /// <summary>
    /// Writes '1' at the index and saves the string. When the stored string is too short, it starts
    /// from the default, so unlocking 3 first stores "1001000…".
    /// </summary>
    public static void makeCharacterAvailable(int charIndex)
    {
        string s = ObscuredPrefs.GetString("characters");
        if (s.Length < 22)
        {
            s = "10000000000000000000000000000000000";
        }
        // Replaces the single character at charIndex; the index must be within the string.
        s = s.Remove(charIndex, 1);
        s = s.Insert(charIndex, "1");
        ObscuredPrefs.SetString("characters", s);
    }

    /// <summary>
    /// Writes '0' at the index. If that character was current, the current character falls back to
    /// index 0, which the default string keeps unlocked.
    /// </summary>
    public static void DisableCharacter(int charIndex)
    {
        Debug.Log("======================================================= disable char " + charIndex);


        string s = ObscuredPrefs.GetString("characters");

        Debug.Log("=======================available chars" + s);


        if (s.Length < 22)
        {
            s = "10000000000000000000000000000000000";
        }

        if (ObscuredPrefs.GetInt("currentCharacter") == charIndex)
            ObscuredPrefs.SetInt("currentCharacter", 0);
        s = s.Remove(charIndex, 1);
        s = s.Insert(charIndex, "0");
        ObscuredPrefs.SetString("characters", s);
    }

    
    


    /// <summary>
    /// Performs the same write of '1' at the index as makeCharacterAvailable.
    /// </summary>
    public static void makeCharAvailable(int charIndex)
    {
        string s = ObscuredPrefs.GetString("characters");
        if (s.Length < 22)
        {
            s = "10000000000000000000000000000000000";
        }
        s = s.Remove(charIndex, 1);
        s = s.Insert(charIndex, "1");
        ObscuredPrefs.SetString("characters", s);
    }

    /// <summary>
    /// Plays the first AudioSource on press and the second on release, so this object needs at
    /// least two.
    /// </summary>
    public void ButtonPressed(UnityEngine.EventSystems.BaseEventData data)
    {
        this.GetComponents<AudioSource>()[0].Play();
    }
    public void ButtonReleased(UnityEngine.EventSystems.BaseEventData data)
    {
        this.GetComponents<AudioSource>()[1].Play();
    }

    void OnDestroy()
    {
        GlobalManager.purchaser.BoughtEvent -= PurchaserCallback;
    }

    /// <summary>
    /// At 10 gems or more, the roulette button's first child is fully opaque and animated; below
    /// that it is faded to 0.4 alpha and its animator is frozen.
    /// </summary>
    void SetRouletteAvailable()
    {
        if (ObscuredPrefs.GetInt("gems") >= 10)
        {
            buttonRoulette.transform.GetChild(0).GetComponent<Image>().color = Color.white;
            buttonRoulette.transform.GetChild(0).GetComponent<Animator>().speed = 1;
        }
        else
        {
            buttonRoulette.transform.GetChild(0).GetComponent<Image>().color = new Color(1,1,1, 0.4f);
            buttonRoulette.transform.GetChild(0).GetComponent<Animator>().speed = 0;
        }
    }


    /// <summary>
    /// The busy panel is shown, which freezes Update, and is handed to the purchaser to hide. The
    /// buy request uses the index stored by the last SelectCharacter, and the result arrives
    /// through PurchaserCallback.
    /// </summary>
    public void OnBuyCharacter()
    {


        GlobalManager.purchaser.objToHide = busyPanel;
        busyPanel.SetActive(true);
        GlobalManager.purchaser.BuyChar(ObscuredPrefs.GetInt("buyCharIndex"));
    }

    public void OnRewardedAd()
    {
        
    }

    public void OnRewardedToUnlockChar()
    {
        
    }

    public void RVCharVideoWatched()
    {
        

    }

    /// <summary>
    /// Moves one ring forward. With two rings the next one is the last, so Next is disabled.
    /// </summary>
    public void OnNext()
    {
        buttonPrev.interactable = true;
        buttonNext.interactable = false;
        activeWheel++;

        LeanTween.moveX(Camera.main.gameObject, wheels[activeWheel].transform.position.x, 0.5f).setEaseInOutQuad();

        CalculateAchievementProgress(characters.IndexOf(selectedCharacter[activeWheel]));

        // Reselecting the ring's stored model refreshes its buttons; because it is the same model,
        // no click plays.
        SelectCharacter(selectedCharacter[activeWheel]);
        wheelTitle.text = wheelsTitles[activeWheel];
    }

    /// <summary>
    /// Moves one ring back. With two rings that is the first one, so Prev is disabled.
    /// </summary>
    public void OnPrev()
    {
        activeWheel--;
        buttonPrev.interactable = false;
        buttonNext.interactable = true;
        LeanTween.moveX(Camera.main.gameObject, wheels[activeWheel].transform.position.x, 0.5f).setEaseInOutQuad();

        CalculateAchievementProgress(characters.IndexOf(selectedCharacter[activeWheel]));

        Debug.Log("?? " + selectedCharacter[activeWheel]+ "  -  "+ activeWheel);

        SelectCharacter(selectedCharacter[activeWheel]);
        wheelTitle.text = wheelsTitles[activeWheel];
    }

}

public partial class CharacterPicker
{
    /// <summary>
    /// This table is static because the static unlock helpers need the ring sizes without an
    /// instance.
    /// </summary>
    public static int[] totalChars;
    GameObject[] wheels;
    /// <summary>
    /// The list is indexed by global character number. Slots for models that were not created stay
    /// null.
    /// </summary>
    List<GameObject> characters;
    /// <summary>
    /// Holds one selected model per ring; entries survive ring switches.
    /// </summary>
    GameObject[] selectedCharacter;
    public Button buttonPrev, buttonNext;
    public GameObject buttonRewardedAd, buttonRVChar, buttonRoulette, buttonUnlockChar, buttonChoose, buttonBack;
    public Text coinText, wheelTitle, achText;
    public string[] wheelsTitles;
    public GameObject busyPanel, progressBar;
    public float scaleSelected = 1.3f, scaleUnselected = 1, distBetweenWheels = 10;
    /// <summary>
    /// wheelSpeed is the number of degrees removed from the active ring's y angle each frame.
    /// dragCoef is the factor applied to it every frame.
    /// </summary>
    float wheelSpeed, dragCoef;
    int activeWheel;
    /// <summary>
    /// Holds the global indexes of characters that can be unlocked by watching videos.
    /// </summary>
    public int[] RVChars = new int[0];
    bool isRoulette;
    Vector3 prevMousePos;
}
