// GamePlayScene and CharSelectorScene, and the climbing game's resources.
using UnityEngine;

namespace Host
{
    public static partial class Scenes
    {
        static void RegisterGameResources() { }
        static void BuildGamePlay() { }
        static void BuildSelector() { }
    }
}
