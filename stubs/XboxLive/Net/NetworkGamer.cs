// Stand-in for XNA 4.0's NetworkGamer (Microsoft.Xna.Framework.Net): a gamer in a session as one
// session view (one machine) sees it. Gamers who came in through this view are local
// (LocalNetworkGamer), the others remote. Each view has its own object per gamer, so Tag is per
// machine.
using Microsoft.Xna.Framework.GamerServices;

namespace Microsoft.Xna.Framework.Net
{
    public class NetworkGamer : Gamer
    {
        internal NetworkGamer(SessionMember member, bool isLocal)
            : base(member.Gamertag)
        {
            Member = member;
            IsLocal = isLocal;
        }

        public bool IsLocal { get; }

        internal SessionMember Member { get; }
    }
}
