/*
 * Handles the car's collisions. Hitting an obstacle-tagged object marks the car crashed, presses
 * the linked dashboard button and calls Crashed on the Game component of the "game"-tagged object.
 * OutOfTime and Clear only set local flags.
 */
using UnityEngine;

public class Car : MonoBehaviour {

	bool crashed = false;
	bool outOfTime = false;
	bool clear = false;
	
	Game gameScript;

	public RCC_UIDashboardButton RCC_UIDashboardButtonScript; 

	int carSpeed;
	
	// Use this for initialization
	void Start () {
		gameScript = GameObject.FindGameObjectWithTag("game").GetComponent<Game>();
	}
	
	void OnCollisionEnter (Collision col) {
		string colTag = col.gameObject.tag;
		if (colTag == "obstacle") {
			Crashed();
        }
    }
	
	public void Crashed () {
		crashed = true;
        RCC_UIDashboardButtonScript.OnClicked();
        gameScript.Crashed();
    }

      
	public void OutOfTime () {
		
        outOfTime = true;
		
    }
	
	public void Clear () {
		clear = true;
		
    }
}
