// Stand-in for XNA 4.0's NetworkSessionEndedEventArgs (Microsoft.Xna.Framework.Net): raised when
// the host's view of the session is disposed.
using System;

namespace Microsoft.Xna.Framework.Net
{
    public class NetworkSessionEndedEventArgs : EventArgs
    {
    }
}
