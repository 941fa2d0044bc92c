// The scenes and resources the host registers: each builder makes the objects its scripts need.
using UnityEngine;

namespace Host
{
    public static partial class Scenes
    {
        /// <summary>Registers every scene (build order as listed) and the resources the scripts load by name.</summary>
        public static void RegisterAll()
        {
            RegisterGameResources();
            Register("GamePlayScene", BuildGamePlay);
            Register("CharSelectorScene", BuildSelector);
            RegisterCarParking();
            RegisterTools();
            RegisterAds();
        }

        static void Register(string name, System.Action build)
        {
            EngineHost.RegisterScene(name, () => EngineHost.BuildDeferred(build));
        }

        static partial void RegisterCarParking();
        static partial void RegisterTools();
        static partial void RegisterAds();
    }
}
