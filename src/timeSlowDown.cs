/*
 * Escape toggles the global time scale between 0.02 slow motion and normal speed.
 */
using UnityEngine;

public class timeSlowDown : MonoBehaviour {

	public timeSlowDown()
	{
	}

	private void Update()
	{
		if(Input.GetKeyUp(KeyCode.Escape))
		{

			if(Time.timeScale != 0.02f)
			{
				Time.timeScale = 0.02f;
			}
			else
			{
				Time.timeScale = 1;
			}


		}
	}
}
