// Stand-in for XNA 4.0's Guide (Microsoft.Xna.Framework.GamerServices): trial mode and the
// marketplace. The game is unpaid, so IsTrialMode is true until a test sets SimulateTrialMode to
// false. ShowMarketplace buys nothing: it records which pad asked, for a test to read from
// MarketplaceRequests (oldest first).
using System.Collections.Generic;

namespace Microsoft.Xna.Framework.GamerServices
{
    public static class Guide
    {
        private static readonly List<PlayerIndex> marketplaceRequests = new List<PlayerIndex>();

        public static bool SimulateTrialMode { get; set; } = true;

        public static bool IsTrialMode
        {
            get { return SimulateTrialMode; }
        }

        public static IReadOnlyList<PlayerIndex> MarketplaceRequests
        {
            get { return marketplaceRequests; }
        }

        public static void ShowMarketplace(PlayerIndex player)
        {
            marketplaceRequests.Add(player);
        }
    }
}
