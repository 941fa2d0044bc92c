/*
 * Starts a prepared avalanche by activating it and its first child and handing it to the physics
 * engine.
 */
using UnityEngine;

public partial class AvalancheTerrain : MonoBehaviour {

	public void RunAvalanche() {
		avalanche.SetActive (true);
		avalanche.transform.GetChild (0).gameObject.SetActive (true);
		avalanche.GetComponent<Rigidbody2D> ().isKinematic = false;
		// Removes only this component, not the GameObject, so RunAvalanche cannot start the
		// avalanche twice.
		Destroy (this);
	}
}

public partial class AvalancheTerrain
{
    public GameObject avalanche;
}
