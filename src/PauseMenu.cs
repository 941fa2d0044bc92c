/*
 * Escape toggles pause unless otherScreen is set; pausing shows PauseScreen, hides gui and
 * disables control and engine on the car controller found in Start, and unpausing reverses each
 * step.
 */
using UnityEngine;

public class PauseMenu : MonoBehaviour {

	public GameObject PauseScreen;
	public bool isPaused;
	public bool otherScreen; // Aby nie otwierało sie już nie możliwe
	public GameObject gui;
	public RCC_CarControllerV3 carController;
	void Start () {

		// Time.timeScale is only reset here, not changed by pausing, so the car is stopped through
		// its own flags instead.
		Time.timeScale = 1;
		isPaused = false;
		otherScreen = false;

		carController = FindObjectOfType<RCC_CarControllerV3> ();

		
	}
	
	// Update is called once per frame
	void Update () {

		if(!otherScreen){
		if (Input.GetKeyUp(KeyCode.Escape)) {

			if (isPaused == false) {
				PauseGame ();

			} else if (isPaused == true) {

				UnpauseGame ();
			}
		} }
	}

	public void PauseGame () 
	{

		isPaused = true;
		PauseScreen.SetActive (true);
		gui.SetActive (false);
		carController.canControl = false;
		carController.engineRunning = false;
	
	}
	
	public void UnpauseGame () 
	{
		isPaused = false;
		PauseScreen.SetActive (false);
		gui.SetActive (true);
		carController.canControl = true;
		carController.engineRunning = true;

	}
}
