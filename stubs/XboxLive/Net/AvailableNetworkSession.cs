// Stand-in for XNA 4.0's AvailableNetworkSession (Microsoft.Xna.Framework.Net): an open session
// that NetworkSession.Find found, as it was at that moment, with the local gamers that Find was
// given; NetworkSession.Join joins with them.
using System.Collections.Generic;
using Microsoft.Xna.Framework.GamerServices;

namespace Microsoft.Xna.Framework.Net
{
    public sealed class AvailableNetworkSession
    {
        internal AvailableNetworkSession(SharedSession session, List<SignedInGamer> localGamers)
        {
            Session = session;
            LocalGamers = localGamers;
            HostGamertag = session.HostGamertag;
            CurrentGamerCount = session.Members.Count;
            OpenPublicGamerSlots = session.OpenPublicGamerSlots;
        }

        public string HostGamertag { get; }

        public int CurrentGamerCount { get; }

        public int OpenPublicGamerSlots { get; }

        internal SharedSession Session { get; }

        internal List<SignedInGamer> LocalGamers { get; }
    }
}
