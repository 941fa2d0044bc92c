/*
 * Builds a spline through five scene transforms on enable and draws it as a gizmo; pc sends
 * avatar1 along the same points in reverse over 6.5 seconds.
 */
using UnityEngine;

public partial class PathSplines : MonoBehaviour
{
    public LTSpline cr;
    public GameObject avatar1;

    public Transform[] trans;



    void OnEnable()
    {
        cr = new LTSpline(new Vector3[] { trans[0].position, trans[1].position, trans[2].position, trans[3].position, trans[4].position });
    }

    void Update()
    {

        iter += Time.deltaTime * 0.07f;

        if (iter > 1.0f)
        {
            iter = 0f;
        }
    }


    void OnDrawGizmos()
    {
        // Builds the spline in edit mode, where OnEnable may not have run yet.
        if (cr == null)
        {
            OnEnable();
        }

        Gizmos.color = Color.red;
        if (cr != null) cr.gizmoDraw();

    }


    void pc()
    {
        Vector3[] reversed = new Vector3[] { trans[4].position, trans[3].position, trans[2].position, trans[1].position, trans[0].position };

        LeanTween.moveSpline(avatar1, reversed, 6.5f);
    }
}
