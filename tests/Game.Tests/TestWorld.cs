using UnityEngine;

/// <summary>A fresh engine world with the host's scenes and resources registered.</summary>
public static class TestWorld
{
    public static void Fresh()
    {
        EngineHost.Reset();
        EngineHost.Echo = false;
        LeanTween.StandInReset();
        AndroidJavaObject.StandInReset();
        admob.Admob.StandInReset();
        UnityEngine.Purchasing.StandInStore.Reset();
        typeof(Purchaser).GetField("m_StoreController", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).SetValue(null, null);
        typeof(Purchaser).GetField("m_StoreExtensionProvider", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).SetValue(null, null);
        GlobalManager.showSub = GlobalManager.loadedIAP = GlobalManager.loadedConfig = false;
        Host.Scenes.RegisterAll();
    }

    /// <summary>Fresh world with the named scene loaded and two frames run (the store answers in the second).</summary>
    public static void Load(string scene)
    {
        Fresh();
        EngineHost.LoadSceneNow(scene);
        EngineHost.RunFrames(2);
    }
}
