/*
 * Sets the Animator's "open" bool from trigger contacts: true when a Player-tagged collider enters
 * and false when it leaves, so the barricade is open only while the player is inside.
 */
using UnityEngine;

public class BarricadeOpen : MonoBehaviour {

    public Animator _animator; 

    // Use this for initialization
	void Start () {
        _animator = GetComponent<Animator>();
	}

    void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Player")
        {
            _animator.SetBool("open", true);
        }
    }
    void OnTriggerExit(Collider other)
    {
        if (other.tag == "Player")
        {
            _animator.SetBool("open", false);
        }
    }
}
