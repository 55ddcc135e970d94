// Stand-in for XNA 4.0's AvailableNetworkSessionCollection (Microsoft.Xna.Framework.Net): the
// sessions that NetworkSession.Find found, oldest first.
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Microsoft.Xna.Framework.Net
{
    public sealed class AvailableNetworkSessionCollection : ReadOnlyCollection<AvailableNetworkSession>
    {
        internal AvailableNetworkSessionCollection(IList<AvailableNetworkSession> sessions)
            : base(sessions)
        {
        }
    }
}
