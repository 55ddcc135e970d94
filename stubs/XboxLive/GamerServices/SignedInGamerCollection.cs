// Stand-in for XNA 4.0's SignedInGamerCollection (Microsoft.Xna.Framework.GamerServices): the
// profiles signed in on this machine (see Gamer.SignedInGamers).
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace Microsoft.Xna.Framework.GamerServices
{
    public class SignedInGamerCollection : ReadOnlyCollection<SignedInGamer>
    {
        internal SignedInGamerCollection(IList<SignedInGamer> gamers)
            : base(gamers)
        {
        }

        /// <summary>
        /// The profile signed in on the pad, or null when none is.
        /// </summary>
        public SignedInGamer this[PlayerIndex index]
        {
            get { return this.FirstOrDefault(gamer => gamer.PlayerIndex == index); }
        }
    }
}
