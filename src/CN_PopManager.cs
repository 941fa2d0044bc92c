using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows short messages on the main canvas: a UI object with a Text, gone after two seconds.
/// </summary>
public class CN_PopManager
{
    public GameObject pop;

    public void Init()
    {
        pop = null;
    }

    public void ShowPop(string str, Canvas canvas)
    {
        if (pop) Object.Destroy(pop);
        pop = new GameObject("Pop", typeof(RectTransform));
        pop.transform.SetParent(canvas.transform, false);
        pop.AddComponent<Text>().text = str;
        Object.Destroy(pop, 2f);
        Debug.Log("CN_PopManager: " + str);
    }
}
