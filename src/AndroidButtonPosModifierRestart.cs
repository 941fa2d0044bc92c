/*
 * On start, moves the object to local y zero and keeps its x and z.
 */
using UnityEngine;

public class AndroidButtonPosModifierRestart : MonoBehaviour {

	// Use this for initialization
	void Start () {
		transform.localPosition = new Vector3(transform.localPosition.x, 0, transform.localPosition.z);
	}
}
