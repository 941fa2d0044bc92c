/*
 * On awake, spawns the first Vehicle prefab at this object's position and rotation, but only if no
 * Player-tagged object exists.
 */
using UnityEngine;

public class VehicleLoader : MonoBehaviour
{
	public GameObject[] Vehicle;
	
	private void Awake ()
	{
		if (!GameObject.FindGameObjectWithTag("Player"))
		Instantiate (Vehicle[0], transform.position, transform.rotation);
	}
}
