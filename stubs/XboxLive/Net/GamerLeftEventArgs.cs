// Stand-in for XNA 4.0's GamerLeftEventArgs (Microsoft.Xna.Framework.Net): the gamer who left, as
// the session view that raises the event knows it.
using System;

namespace Microsoft.Xna.Framework.Net
{
    public class GamerLeftEventArgs : EventArgs
    {
        public GamerLeftEventArgs(NetworkGamer gamer)
        {
            Gamer = gamer;
        }

        public NetworkGamer Gamer { get; }
    }
}
