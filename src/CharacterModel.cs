using UnityEngine;

/// <summary>
/// Holds the part references that Character.Start reads and reparents.
/// </summary>
public class CharacterModel : MonoBehaviour {

    public GameObject armLeft;
    public GameObject armRight;
    public GameObject handle;
    public GameObject axe;

    // Use this for initialization
    void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
