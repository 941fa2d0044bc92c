/*
 * Moves a car along a spline built once from seven scene transforms, with a trail object looping
 * the same spline every 2 seconds. Update moves the car between three lanes on key presses. It
 * advances the car's normalized position by 0.03 per second, about 33 seconds a lap, and wraps it
 * into the 0 to 1 range.
 */
using UnityEngine;

public partial class PathSplineTrackCS : MonoBehaviour
{
    void Start()
    {

        // Positions are copied at Start, so moving the transforms later changes the gizmo but not
        // the driven track.
        track = new LTSpline(new Vector3[] { trackOnePoints[0].position ,
                                             trackOnePoints[1].position,
                                             trackOnePoints[2].position,
                                             trackOnePoints[3].position,
                                             trackOnePoints[4].position,
                                             trackOnePoints[5].position,
                                             trackOnePoints[6].position
                                           } );

        // The trail renderers are parented to an empty game object that travels on the track
        LeanTween.moveSpline(trackTrailRenderers, track, 2f).setOrientToPath(true).setRepeat(-1);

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
            // Lane 0, 1 or 2 gives a local x of -6, 0 or 6 on the inner object; the parent stays
            // on the spline.
            LeanTween.moveLocalX(carInternal, (trackIter - 1) * 6, 0.3f).setEase(LeanTweenType.easeOutBack);
        }

        track.place(car.transform, trackPosition);  // moves the position along the track, so the car can rotate accordingly

        trackPosition += Time.deltaTime * 0.03f;

        if (trackPosition < 0)
        {
            trackPosition = 1f;
        }
        else if (trackPosition > 1f)
        {
            trackPosition = 0f;
        }
    }

    void OnDrawGizmos()
    {
        // Draws straight from the transforms, so it works in edit mode before Start has built
        // track.
        LTSpline.drawGizmo(trackOnePoints, Color.red);
    }


    /// <summary>
    /// Synthesises a fresh clip from these curves on every lane change.
    /// </summary>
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
