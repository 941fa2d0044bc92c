using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Fades the target's images and texts out once; they stay hidden.
/// </summary>
public class FadeObject : MonoBehaviour
{
    public GameObject target;
    public float duration = 1;
    public bool fadedOut;

    public void FadeOut()
    {
        if (fadedOut || target == null)
            return;
        fadedOut = true;
        foreach (var graphic in target.GetComponentsInChildren<Graphic>())
        {
            Graphic g = graphic;
            LeanTween.value(gameObject, g.color.a, 0f, duration).setOnUpdate((float val) =>
            {
                g.color = new Color(g.color.r, g.color.g, g.color.b, val);
            });
        }
    }
}
