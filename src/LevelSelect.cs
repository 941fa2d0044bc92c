/*
 * Seeds level progress on first run, unlocks level buttons by hiding lock objects, and loads a
 * chosen scene asynchronously while a slider shows its progress; SelectLevel must be called before
 * SelectLevelNow for the pick to be stored.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class LevelSelect : MonoBehaviour {
	public GameObject[] Locks;
	int levelNum;
	public GameObject loading;
	public Slider loadingBar;
	AsyncOperation async;
	int levelID;

	void Awake(){

		if(PlayerPrefs.GetInt("FirstRun") != 3){

			PlayerPrefs.SetInt("FirstRun",3); 
			PlayerPrefs.SetInt("LevelNum",1);
		}

	}

	// Use this for initialization
	void Start () {
		levelNum = PlayerPrefs.GetInt("LevelNum");
		// Only indices below LevelNum are hidden, so LevelNum 1 hides Locks[0] alone; Locks needs
		// at least LevelNum entries.
		for (int i=0;i<=levelNum;i++){
			if(levelNum>i){
				Locks[i].SetActive(false);
				
			}
		}


	}

	public void SelectLevel(int id) {
		// Ids not below LevelNum are ignored, leaving levelID at its previous pick, or 0.
		if (id < levelNum) {
						levelID = id;
				}

	}

	public void SelectLevelNow(string level){
		loading.SetActive (true);
		PlayerPrefs.SetInt ("LevelID", levelID);
		StartCoroutine (LoadLevelWithBar(level));


	}

	IEnumerator LoadLevelWithBar(string level)
	{
		async = Application.LoadLevelAsync(level);
		while (!async.isDone)
		{
			loadingBar.value = async.progress;
			yield return null;
		}
	}
}
