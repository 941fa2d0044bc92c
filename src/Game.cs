/*
 * Decides how a level ends. Update polls carParked, which the parking spot sets, and calls
 * NextLevel when it is true. Crashed and NextLevel each show their menu, hide the HUD, flag the
 * pause manager and cut the car's control and engine. Level progress is kept in PlayerPrefs:
 * LevelID is the zero-based level being played, and LevelNum marks the furthest level reached.
 */
using UnityEngine;
using UnityEngine.UI;

public class Game : MonoBehaviour {

	bool runTimer = true;
	bool restartLevel = false;
	bool nextLevel = false;
	bool setTimer = false;
	float timer = 0.0f;
	public float timerDelay = 0.0f;
	public float timeLeft;
	int min = 0;
	int sec = 0;
	public GUISkin skin;
	bool outOfTime = false;
	bool crashed = false;
    public Text LevelNameTextUI;
    GameObject carObject;

    public bool carParked; 
    public Car carScript;
    public GameObject FailMenu;
    public GameObject WinMenu;
    public GameObject gui;

    public RCC_CarControllerV3 carController;

    public PauseMenu PauseScript;

    void Awake() {
        
        // Awake fills PauseScript early, because Crashed and NextLevel set otherScreen on it.
        PauseScript = GameObject.Find("GameManager").GetComponent<PauseMenu>();
	}

	void Start () {
        carController = FindObjectOfType<RCC_CarControllerV3>();
        carScript = FindObjectOfType<Car>();
        // LevelID is zero-based, so a stored 0 is shown as "Level 1".
        LevelNameTextUI.text = "Level " + (PlayerPrefs.GetInt("LevelID") + 1).ToString();
    }
	
	// Update is called once per frame
	void Update () {
        if (carParked)
        {
            NextLevel();
        }
		//debug for dev testings
		if (Input.GetKeyDown(KeyCode.R))
		{
			RestartLevel();
		}
	}
	
	public void OutOfTime () {
		outOfTime = true;
		setTimer = true;
		restartLevel = true;
		runTimer = false;
		carScript.OutOfTime();
        carController.canControl = false;
        carController.engineRunning = false;
    }
	
	public void Crashed () {
		crashed = true;
		setTimer = true;
		restartLevel = true;
		runTimer = false;
        FailMenu.SetActive(true);
        gui.SetActive(false);
        PauseScript.otherScreen = true;
        carController.canControl = false;
        carController.engineRunning = false;
    }
	
	public void NextLevel () {
        //check to see if this level needs added - increasing the levelnum accoridingly.
        //so if levelnum defines maximum, so we can continue back/forward without increasing past
        //and if we are at levelnum, then need to mark levelnum up.

        nextLevel = true;
		setTimer = true;
		runTimer = false;
        // Only winning the furthest level reached unlocks a new one. With LevelNum 3, winning
        // LevelID 2 raises LevelNum to 4 and PassedLevels by one, while replaying LevelID 0
        // changes neither.
        if (PlayerPrefs.GetInt("LevelID") +1 == PlayerPrefs.GetInt("LevelNum"))
        {
            PlayerPrefs.SetInt("LevelNum", PlayerPrefs.GetInt("LevelNum") + 1);
            PlayerPrefs.SetInt("PassedLevels", PlayerPrefs.GetInt("PassedLevels") + 1);
        }

        carScript.Clear();
        WinMenu.SetActive(true);
        gui.SetActive(false);
        PauseScript.otherScreen = true;
        carController.canControl = false;
        carController.engineRunning = false;
    }
	
	public void RestartLevel () {
		Application.LoadLevel(Application.loadedLevel);
	}
	
	public void LoadNewLevel () {
		int levelCount = Application.levelCount;
		int curLevel = Application.loadedLevel;
		// levelCount becomes the last build index. With 5 scenes, scene 3 loads scene 4, and scene
		// 4 wraps round to scene 0.
		levelCount -= 1;
		if (curLevel < levelCount) {
			Application.LoadLevel(curLevel + 1);
		} else {
			Application.LoadLevel(0);
		}
	}
	
	/// <summary>
	/// Pads minutes and seconds to two digits, e.g. min 3 and sec 7 give "03:07".
	/// </summary>
	private string FormatTime () {
		string time = "";
		if (min < 10) {
			time = "0" + min.ToString() + ":";
			} else {
			time = min.ToString() + ":";
			}
		
		if (sec < 10) {
			time = time + "0" + sec.ToString();
			} else {
			time += sec.ToString();
			}
		return time;
	}
}
