/*
 * The first time this object becomes visible, starts an endless loop that plays the fire particles
 * and the sound every delay seconds.
 */
using UnityEngine;
using System.Collections;

public partial class Volcano : MonoBehaviour {
	

	void Start () {
	
	}


	IEnumerator EjectionRoutine()
	{
		while(true)
		{
			EjectionStart();
			yield return new WaitForSeconds(delay);
		}
	}



	public void EjectionStart()
	{
		fire.gameObject.SetActive(true);
		fire.Play();
		
		GetComponent<AudioSource>().Play();
	}



	void OnBecameVisible()
	{
		if(!activated)
		{
		StartCoroutine("EjectionRoutine");
		// Stops repeated visibility events from starting a second loop.
		activated=true;
		}
	}

}

public partial class Volcano
{
	public ParticleSystem fire;
	public float delay = 3;
	bool activated;
}
