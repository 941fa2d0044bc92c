/*
 * Start launches looping LeanTween demos: recursive alpha fades, a value tween that carries
 * avatarMove along the movePts chain, staggered bobbing of those points, and speed-driven moves of
 * two avatar groups.
 */
using UnityEngine;

public partial class GeneralAdvancedTechniques : MonoBehaviour {

    // Use this for initialization
    void Start () {
        LeanTween.alpha(avatarRecursive, 0f, 1f).setRecursive(true).setLoopPingPong();
        LeanTween.alpha(avatar2dRecursive, 0f, 1f).setRecursive(true).setLoopPingPong();
        LeanTween.alpha(wingPersonPanel, 0f, 1f).setRecursive(true).setLoopPingPong();

        LeanTween.value(avatarMove, 0f, movePts.Length - 1, 5f).setOnUpdate( ( float val ) => {
            // With 4 points, val runs 0 to 3; val 2.4 gives segment 2 to 3 at 40%, and at val 3
            // nextPt stays at the last point so the offset is zero.
            int partPts = (int)Mathf.Floor(val);
            int nextPt = partPts >= movePts.Length - 1 ? partPts : partPts + 1;
            float partPct = val - partPts;
            Vector3 diffDist = movePts[nextPt].position - movePts[partPts].position;
            avatarMove.transform.position = movePts[partPts].position + (diffDist * partPct);
        } ).setEase(LeanTweenType.easeInOutExpo).setLoopPingPong();

        for(int i = 0; i < movePts.Length; i++){
            // The delay of i * 0.2 staggers the points, so the third point starts 0.4 s later;
            // avatarMove reads their current positions on every update.
            LeanTween.moveY(movePts[i].gameObject, movePts[i].position.y + 1.5f, 1f).setDelay(i * 0.2f).setLoopPingPong();
        }

        for(int i = 0; i < avatarSpeed.Length; i++){
			LeanTween.moveLocalZ(avatarSpeed[i], (i+1) * 5f, 1f).setSpeed(6f).setEase(LeanTweenType.easeInOutExpo).setLoopPingPong();
        }

        for(int i = 0; i < avatarSpeed2.Length; i++){
            // The first avatar goes to circleSm and the rest to circleLrg, and setRepeat(-1)
            // repeats the move without end.
            LeanTween.moveLocal(avatarSpeed2[i], i != 0 ? circleLrg : circleSm, 1f).setSpeed(20f).setRepeat(-1);
        }
    }

    void callbackTest(float val){
        int partPts = (int)Mathf.Floor(val);
        int nextPt = partPts >= movePts.Length - 1 ? partPts : partPts + 1;
        float partPct = val - partPts;

        Vector3 diffDist = movePts[nextPt].position - movePts[partPts].position;
        avatarMove.transform.position = movePts[partPts].position + (diffDist * partPct);
    }
}
