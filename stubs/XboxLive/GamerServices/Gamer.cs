// Stand-in for XNA 4.0's Gamer (Microsoft.Xna.Framework.GamerServices): a profile known by its
// gamertag. SignedInGamers holds the one profile signed in on this machine: on PlayerIndex.One,
// named after the machine's user.
using System;

namespace Microsoft.Xna.Framework.GamerServices
{
    public abstract class Gamer
    {
        private protected Gamer(string gamertag)
        {
            Gamertag = gamertag;
        }

        public static SignedInGamerCollection SignedInGamers { get; } =
            new SignedInGamerCollection(new[] { new SignedInGamer(Environment.UserName, PlayerIndex.One) });

        public string Gamertag { get; }

        public object Tag { get; set; }
    }
}
