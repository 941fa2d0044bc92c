/*
 * Raises a static Hit event when something enters this object's trigger collider.
 */
using UnityEngine;
using System.Collections;

public class Avalanche : MonoBehaviour
{
	public delegate void HitHandler(Collider2D collider, GameObject avalanche);
	public static event HitHandler Hit;

	void OnEnable () {
		StartCoroutine ("CheckIfCharSurvived");
	}

	void OnDisable () {
		StopCoroutine ("CheckIfCharSurvived");
	}

	/// <summary>
	/// For the first two seconds the collider stays solid; after that it becomes a trigger, so
	/// entries start raising Hit.
	/// </summary>
	IEnumerator CheckIfCharSurvived ()
	{		
		yield return new WaitForSeconds(2);
		this.GetComponent<Collider2D>().isTrigger = true;
	}  

	void OnTriggerEnter2D (Collider2D collider)
	{		
		Hit(collider, this.gameObject);
	}
}
