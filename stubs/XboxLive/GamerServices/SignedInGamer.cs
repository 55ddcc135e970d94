// Stand-in for XNA 4.0's SignedInGamer (Microsoft.Xna.Framework.GamerServices): a profile signed
// in on a pad. Unlike XNA, the constructor is public and IsSignedInToLive and the privileges are
// settable, so a test can make a profile of its own (say, the player of a second machine, for
// NetworkSession.Find or Create) or change what a profile may do. A profile made with the
// constructor is not added to Gamer.SignedInGamers.
namespace Microsoft.Xna.Framework.GamerServices
{
    public class SignedInGamer : Gamer
    {
        public SignedInGamer(string gamertag, PlayerIndex playerIndex)
            : base(gamertag)
        {
            PlayerIndex = playerIndex;
            IsSignedInToLive = true;
        }

        public PlayerIndex PlayerIndex { get; }

        public bool IsSignedInToLive { get; set; }

        public GamerPrivileges Privileges { get; } = new GamerPrivileges();
    }
}
