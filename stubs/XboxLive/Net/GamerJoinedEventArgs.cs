// Stand-in for XNA 4.0's GamerJoinedEventArgs (Microsoft.Xna.Framework.Net): the gamer who joined,
// as the session view that raises the event knows it.
using System;

namespace Microsoft.Xna.Framework.Net
{
    public class GamerJoinedEventArgs : EventArgs
    {
        public GamerJoinedEventArgs(NetworkGamer gamer)
        {
            Gamer = gamer;
        }

        public NetworkGamer Gamer { get; }
    }
}
