using UnityEngine;

public class CameraAutorotate : MonoBehaviour {

    public GameObject target;
    private Vector3 point;
    public float speed = 5.0f;


	// Use this for initialization
	void Start () {
        // The pivot is sampled once, so the camera keeps orbiting the start position even if the
        // target moves.
        point = target.transform.position;
        transform.LookAt(point);
	}
	
	// Update is called once per frame
	void Update () {
        // Turns at 20 * speed degrees per second about world up, so the default 5 gives 100
        // degrees per second.
        transform.RotateAround(point, new Vector3(0, 1, 0), 20 * Time.deltaTime * speed);
	}
}
