// Stand-in for the Doozy UI asset's namespace (the game only imports it); not Doozy's code.
namespace Doozy.Engine { internal static class StandIn { } }
