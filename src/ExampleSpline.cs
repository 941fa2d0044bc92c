using UnityEngine;

public partial class ExampleSpline : MonoBehaviour {

	// Use this for initialization
	void Start () {
		spline = new LTSpline( new Vector3[]{trans[0].position, trans[1].position, trans[2].position, trans[3].position, trans[4].position} );
		ltLogo = GameObject.Find("LeanTweenLogo1");
		ltLogo2 = GameObject.Find("LeanTweenLogo2");

		LeanTween.moveSpline( ltLogo2, spline.pts, 1.0f).setEase(LeanTweenType.easeInOutQuad).setLoopPingPong().setOrientToPath(true);

		// With setUseEstimatedTime the tween runs on real time, so Time.timeScale changes such as
		// pausing don't slow it.
		LTDescr descr = LeanTween.moveSpline( ltLogo2, new Vector3[]{ Vector3.zero, Vector3.zero, new Vector3(1, 1, 1),new Vector3(2, 1, 1),new Vector3(2, 1, 1) }, 1.5f);
		descr.setUseEstimatedTime (true);
	}
	
	// Update is called once per frame
	void Update () {
		// move some logo along the spline by calculating the pct (0-1) of the spline
		ltLogo.transform.position = spline.point( iter );
		// At 0.1 per second a lap takes about 10 seconds. On wrap any excess over 1 is dropped, so
		// each lap restarts exactly at the spline start.
		iter += Time.deltaTime * 0.1f;
		if(iter > 1.0f){
			iter = 0.0f;
		}
	}

	void OnDrawGizmos() {
		if (spline != null) {
			spline.gizmoDraw (-1.0f);
		}
	}
}
