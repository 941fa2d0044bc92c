/*
 * Finds AvatarBig, builds a short boom clip with LeanAudio from two curves plus a vibrato option,
 * stores it in boomAudioClip, then calls bigGuyJump to start the jumping.
 */
using UnityEngine;

public partial class GeneralCameraShake : MonoBehaviour {

    // Use this for initialization
    void Start () {
        avatarBig = GameObject.Find("AvatarBig");
        // The keys rise to about 2.45 within the first 0.001 and fall steeply back toward zero by
        // about 0.05.
        AnimationCurve easeCurve = new AnimationCurve(
            new Keyframe( 8.130963e-06f, 0.06526042f, 0f, -1f ), 
            new Keyframe( 0.0007692695f, 2.449077f, 9.078861f, 9.078861f ), 
            new Keyframe( 0.01541314f, 0.9343268f, -40f, -40f ), 
            new Keyframe( 0.05169491f, 0.03835937f, -0.08621139f, -0.08621139f )
        );
        AnimationCurve vibLength= new AnimationCurve(
            new Keyframe( 0f, 0.003005181f, 0f, 0f ),
            new Keyframe( 0.01507768f, 0.002227979f, 0f, 0f ) 
        );
        boomAudioClip = LeanAudio.createAudio( easeCurve, vibLength, LeanAudio.options().setVibrato( new Vector3[]{new Vector3(0.1f, 0.0f,0.0f)} ) );

        // Initial kick off of big man's jump in and out of frame
        bigGuyJump();
    }

}
