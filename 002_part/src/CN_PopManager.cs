using UnityEngine;

/// <summary>
/// Shows short messages on the main canvas.
/// </summary>
public class CN_PopManager
{
    public void Init()
    {
    }

    public void ShowPop(string str, Canvas canvas)
    {
    }
}
