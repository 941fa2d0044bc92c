/*
 * Pops the object in on each enable, scaling from zero to full size in 0.2 seconds, even when
 * paused.
 */
using UnityEngine;

public class Popup : MonoBehaviour
{

    void OnEnable()
    {
        LeanTween.cancel(gameObject);
        transform.localScale = Vector3.zero;
        LeanTween.scale(gameObject, Vector3.one, 0.2f).setIgnoreTimeScale(true);
    }
}
