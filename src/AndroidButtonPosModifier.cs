/*
 * On start, moves the object to local x zero and keeps its y and z.
 */
using UnityEngine;

public class AndroidButtonPosModifier : MonoBehaviour {

	// Use this for initialization
	void Start () {
		transform.localPosition = new Vector3(0, transform.localPosition.y, transform.localPosition.z);
	}
}
