/*
 * Sizes a UI bar and places a best-score marker as fractions of the component's own width.
 */
using UnityEngine;
using UnityEngine.UI;

public class ProgressBar : MonoBehaviour
{
    public float progress;
    public RectTransform bar;

    public RectTransform bestMark;

    public Text text;

    public void SetProgress(float pr)
    {
        progress = pr;
        // With a width of 400 and progress 0.25 the bar becomes 100 wide.
        bar.sizeDelta = new Vector2(GetComponent<RectTransform>().sizeDelta.x * progress, bar.sizeDelta.y);

    }

    public void SetText(string txt)
    {
        text.text = txt;
    }

    public void SetBest(float best)
    {
        bestMark.gameObject.SetActive(best > 0.01f);
        // X is measured from the centre: with width 400 and best 0.5 the mark sits at -200 + 200 =
        // 0; a best of 0.01 or less hides it.
        bestMark.localPosition = new Vector3(-GetComponent<RectTransform>().sizeDelta.x / 2f + GetComponent<RectTransform>().sizeDelta.x * best, bestMark.localPosition.y, bestMark.localPosition.z);
    }

}
