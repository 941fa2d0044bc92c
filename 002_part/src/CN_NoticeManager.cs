using UnityEngine;

/// <summary>
/// Shows the gift-pack notice.
/// </summary>
public class CN_NoticeManager
{
    public bool isCanShow;

    public void Init()
    {
        isCanShow = true;
    }

    public bool ShowNotice(int type, bool force)
    {
        return false;
    }
}
