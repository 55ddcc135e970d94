using Microsoft.Xna.Framework.GamerServices;
using PlayerIndex = Microsoft.Xna.Framework.PlayerIndex;

namespace GameLibrary
{
    /// <summary>
    /// What the profile signed in on a pad may do; a pad with no profile may do nothing.
    /// </summary>
    public static class PlayerIndexExtensions
    {
        public static bool IsSignedInToLIVE(this PlayerIndex playerIndex)
        {
            SignedInGamer gamer = Gamer.SignedInGamers[playerIndex];
            return gamer != null && gamer.IsSignedInToLive;
        }

        public static bool IsAllowedOnlineSession(this PlayerIndex playerIndex)
        {
            SignedInGamer gamer = Gamer.SignedInGamers[playerIndex];
            return gamer != null && gamer.Privileges.AllowOnlineSessions;
        }

        public static bool CanBuyGame(this PlayerIndex playerIndex)
        {
            SignedInGamer gamer = Gamer.SignedInGamers[playerIndex];
            return gamer != null && gamer.Privileges.AllowPurchaseContent;
        }
    }
}
