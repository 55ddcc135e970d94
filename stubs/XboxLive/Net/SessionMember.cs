// Part of the Xbox LIVE stand-in (Microsoft.Xna.Framework.Net): one gamer in a shared in-process
// session, with the inbox of the packets sent to it.
using System.Collections.Generic;

namespace Microsoft.Xna.Framework.Net
{
    internal sealed class SessionMember
    {
        public SessionMember(string gamertag)
        {
            Gamertag = gamertag;
        }

        public string Gamertag { get; }

        public Queue<(byte[] Packet, SessionMember Sender)> Inbox { get; } = new Queue<(byte[] Packet, SessionMember Sender)>();
    }
}
