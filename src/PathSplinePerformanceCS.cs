/*
 * Drives a car around a closed spline loop that is rebuilt with random jitter at every Start,
 * while a trail object tweens around the same loop on repeat. Start builds the spline and works
 * out the per-second progress rate. Update then advances and wraps the car's normalized position
 * each frame and moves it between three lanes on key presses.
 */
using System.Collections.Generic;
using UnityEngine;

public partial class PathSplinePerformanceCS : MonoBehaviour
{
    void Start()
    {
        Application.targetFrameRate = 240;

        List<Vector3> pointList = new List<Vector3>();

        float circumference = 0.0f;
        for (int i = 0; i < (trackNodes + 1); i++)
        {
            float x = Mathf.Cos(circumference * Mathf.Deg2Rad) * circleLength + UnityEngine.Random.Range(0.0f, randomRange);
            float z = Mathf.Sin(circumference * Mathf.Deg2Rad) * circleLength + UnityEngine.Random.Range(0.0f, randomRange);
            pointList.Add(new Vector3(x, 1.0f, z));

            circumference += 360.0f / trackNodes;
        }

        // With trackNodes = 4 the list becomes [p4, p1, p2, p3, p4, p1, p2]: the travelled loop
        // runs p1 through p4 and back to p1, and the end entries serve as spline control points so
        // the join is smooth.
        pointList[0] = pointList[pointList.Count - 1];
        pointList.Add(pointList[1]);
        pointList.Add(pointList[2]);

        track = new LTSpline(pointList.ToArray());

        // Fraction of the loop covered per second: with carSpeed 10 and a 500-unit track this is
        // 0.02, one lap in 50 seconds.
        carAdd = (carSpeed / track.distance);

        // This is a lap duration in seconds: 500 / (10 * 1.2) is about 41.7, so the tracer laps
        // 1.2 times as fast as the car.
        tracerSpeed = track.distance / (carSpeed * 1.2f);   // need to calculate the speed the ball needs to travel in order to visually keep up with the rider car

        // The trail renderers are parented to an empty game object that travels on the track
        LeanTween.moveSpline(trackTrailRenderers, track, tracerSpeed).setOrientToPath(true).setRepeat(-1);

    }

    void Update()
    {
        // Allow turning to 3 designated lanes on the track
        float inputX = Input.GetAxis("Horizontal");
        if (Input.anyKeyDown)
        {
            if (inputX < 0)
            {
                if (trackIter > 0) { trackIter--; playSwish(); }
            }
            else if (inputX > 0)
            {
                if (trackIter < 2) { trackIter++; playSwish(); }
            }
            // Lanes 0, 1 and 2 map to local x of -6, 0 and 6 on the inner object, while the parent
            // stays placed on the spline.
            LeanTween.moveLocalX(carInternal, (trackIter - 1) * 6, 0.3f).setEase(LeanTweenType.easeOutBack);
        }

        track.place(car.transform, trackPosition);  // moves the position along the track, so the car can rotate accordingly

        trackPosition += Time.deltaTime * carAdd;

        if (trackPosition > 1)
        {
            trackPosition = 0f;
        }
    }

    void OnDrawGizmos()
    {
        if (track != null) track.drawGizmo(Color.red);
    }

    private void playSwish()
    {
        AnimationCurve pitchCurve = new AnimationCurve
(
      new Keyframe(0f, 0.005464481f, 1.83897f, 0f),
      new Keyframe(0.1114856f, 2.281785f, 0f, 0f),
      new Keyframe(0.2482903f, 2.271654f, 0f, 0f),
      new Keyframe(0.3f, 0.01670286f, 0f, 0f)
);

        AnimationCurve volumeCurve = new AnimationCurve
(
      new Keyframe(0f, 0.00136725f, 0f, 0f),
      new Keyframe(0.1482391f, 0.005405405f, 0f, 0f),
      new Keyframe(0.2650336f, 0.002480127f, 0f, 0f)
);
        AudioClip audioSwish = LeanAudio.createAudio(pitchCurve, volumeCurve, LeanAudio.options().setVibrato(new Vector3[] { new Vector3(0.2f, .5f, 0f) }).setWaveNoise().setWaveNoiseScale(1000f));

        LeanAudio.play(audioSwish);
    }
}
