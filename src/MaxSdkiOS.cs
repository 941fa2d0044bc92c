/// <summary>
/// Static constructor runs once, before the first use of MaxSdkiOS.
/// </summary>
public class MaxSdkiOS : MaxSdkBase
{
    /// <summary>
    /// Static constructor to make sure the native bridge is set.
    /// </summary>
    static MaxSdkiOS()
    {
        MaxSdkBase.InitCallbacks();
    }
}
