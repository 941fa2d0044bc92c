using UnityEngine;

/// <summary>
/// Shrinks its panel away and turns it off.
/// </summary>
public class ButtonsAnimator : MonoBehaviour
{
    public void HidePanel()
    {
        LeanTween.scale(gameObject, Vector3.zero, 0.3f).setOnComplete(() =>
        {
            gameObject.SetActive(false);
            transform.localScale = Vector3.one;
        });
    }
}
