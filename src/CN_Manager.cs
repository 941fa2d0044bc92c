/*
 * Static entry point that routes notice and pop-up requests to the CN_NoticeManager and
 * CN_PopManager instances obtained through CN_Instance. Before each request it rescans the scene
 * for canvases and stores the chosen one in MainCanvas, so a request does nothing when no canvas
 * exists. InitManager should run once, ideally in the first scene, before either request is made.
 */
using UnityEngine;

public static class CN_Manager
{
    #region External call requirements

    /// <summary>
    /// Display notice
    /// </summary>
    public static bool ShowNotice(int type = -1)
    {
        // A missing LorbetraPay instance skips this gate; only an existing instance whose flag is
        // exactly "0" blocks the notice.
        if (LorbetraPay.Instance != null && LorbetraPay.Instance.isShowNotice == "0")
        {
            Debug.Log("礼包参数为 0，不显示礼包");
            return false;
        }

        // The canvas lookup only gates this call; MainCanvas is not passed on here, unlike in
        // ShowPop.
        if (GetMainCanvas() && CN_Instance<CN_NoticeManager>.Instance.isCanShow)
        {
            return CN_Instance<CN_NoticeManager>.Instance.ShowNotice(type, false);
        }
        return false;
    }

    /// <summary>
    /// Display message prompt
    /// </summary>
    /// <param name="str"></param>
    public static void ShowPop(string str)
    {
        if (GetMainCanvas())
        {
            CN_Instance<CN_PopManager>.Instance.ShowPop(str, MainCanvas);
        }
    }

    /// <summary>
    /// Resource initialization is best placed in the first scene
    /// </summary>
    public static void InitManager()
    {
        CN_Instance<CN_NoticeManager>.Instance.Init();
        CN_Instance<CN_PopManager>.Instance.Init();
    }

    #endregion

    #region Getting the required components

    /// <summary>
    /// Save the primary canvas and control the display of the pop-up window
    /// </summary>
    private static Canvas MainCanvas;

    static string TAG = "CN_Manager: ";
    private static bool GetMainCanvas()
    {
        // Runs a full scene search on every ShowNotice or ShowPop call, so MainCanvas always
        // reflects the canvases present at that moment.
        var canvases = GameObject.FindObjectsOfType(typeof(Canvas));
        //查找是否存在Canvas
        if (canvases.Length == 0)
        {
            Debug.LogWarning(TAG + " There is no canvas in the scene, please add the canvas");
            return false;
        }
        //获取主画布
        MainCanvas = (Canvas)canvases[0];
        // Starting from the first canvas found, an enabled canvas replaces a disabled choice or
        // one with a lower sortingOrder. Example: A disabled (order 5), B enabled (0), C enabled
        // (3) selects A, then B, then C. If every canvas is disabled, the first stays chosen and
        // the method still returns true.
        foreach (Canvas item in canvases)
        {
            if (item.enabled == true&& (!MainCanvas.enabled || item.sortingOrder> MainCanvas.sortingOrder))
            {
                MainCanvas = item;
            }
        }
      

        Debug.Log(TAG + " MainCanvas name is " + MainCanvas.name + " And sortingOrder = " + MainCanvas.sortingOrder);
        return true;
    }

    #endregion
}
