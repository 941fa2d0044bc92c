using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class LevelSelect : MonoBehaviour {
	public GameObject[] Locks;
	int temp;
	public GameObject loading;
	public Slider loadingBar;
	AsyncOperation async;
	int tempID;

	void Awake(){

		if(PlayerPrefs.GetInt("FirstRun") != 3){

			PlayerPrefs.SetInt("FirstRun",3); 
			PlayerPrefs.SetInt("LevelNum",1);
		}

	}

	// Use this for initialization
	void Start () {
		temp = PlayerPrefs.GetInt("LevelNum");
		// With LevelNum 3, locks 0 to 2 are hidden, so Locks needs at least LevelNum entries.
		for (int i=0;i<=temp;i++){
			if(temp>i){
				Locks[i].SetActive(false);
				
			}
		}


	}

	public void SelectLevel(int id) {
		// Ids not below LevelNum are ignored, leaving tempID at its previous pick, or 0.
		if (id < temp) {
						tempID = id;
				}

	}

	public void SelectLevelNow(string level){
		loading.SetActive (true);
		PlayerPrefs.SetInt ("LevelID", tempID);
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
