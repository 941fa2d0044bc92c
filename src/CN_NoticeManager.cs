using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows the gift-pack notice: a UI object with a Text on the enabled canvas with the highest sorting order.
/// </summary>
public class CN_NoticeManager
{
    public bool isCanShow;
    public GameObject notice;

    public void Init()
    {
        isCanShow = true;
    }

    public bool ShowNotice(int type, bool force)
    {
        Canvas canvas = null;
        foreach (Canvas c in Object.FindObjectsOfType<Canvas>())
            if (c.enabled && (canvas == null || c.sortingOrder > canvas.sortingOrder)) canvas = c;
        if (canvas == null || (!isCanShow && !force)) return false;
        if (notice) Object.Destroy(notice);
        notice = new GameObject("Notice", typeof(RectTransform));
        notice.transform.SetParent(canvas.transform, false);
        notice.AddComponent<Text>().text = "礼包 " + type;
        Debug.Log("CN_NoticeManager: notice " + type + " on " + canvas.name);
        return true;
    }
}
