using UnityEngine;

public partial class TestingRigidbodyCS : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        ball1 = GameObject.Find("Sphere1");
        // Turns -90 degrees about z over one second.
        LeanTween.rotateAround(ball1, Vector3.forward, -90, 1f);
        // Starts after that second; -1 repeats forever.
        LeanTween.move(ball1, new Vector3(2, 0, 7), 1f).setDelay(1f).setRepeat(-1);
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}

public partial class TestingRigidbodyCS
{
    GameObject ball1;
}
