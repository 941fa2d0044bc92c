/*
 * Shows the car-controls tutorial once and saves a default controls option in PlayerPrefs.
 */
using UnityEngine;

public class TutorialChooseControls : MonoBehaviour {

	public GameObject TutorialCarControlsUI;
	
	public TutorialChooseControls()
	{
	}
	
	private void Awake()
	{
		// A missing key reads as 0, so a first run enters here.
		if (PlayerPrefs.GetInt("FirstControlerChoice") != 3) {
			TutorialCarControlsUI.SetActive(true);
			PlayerPrefs.SetInt("FirstControlerChoice", 3);
			PlayerPrefs.SetInt("CarControlsOption", 1);		
		} 
	}
}
