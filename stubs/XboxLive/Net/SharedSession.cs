// Part of the Xbox LIVE stand-in (Microsoft.Xna.Framework.Net): a session as it exists in this
// process, shared by the NetworkSession views (one per machine) that created or joined it. It
// holds the gamers in the order they came in and delivers packets to their inboxes.
using System;
using System.Collections.Generic;

namespace Microsoft.Xna.Framework.Net
{
    internal sealed class SharedSession
    {
        /// <summary>
        /// The sessions that can still be found and joined, oldest first.
        /// </summary>
        public static readonly List<SharedSession> OpenSessions = new List<SharedSession>();

        public SharedSession(NetworkSessionType type, int maxGamers, int privateGamerSlots, string hostGamertag)
        {
            Type = type;
            MaxGamers = maxGamers;
            PrivateGamerSlots = privateGamerSlots;
            HostGamertag = hostGamertag;
        }

        public NetworkSessionType Type { get; }

        public int MaxGamers { get; }

        public int PrivateGamerSlots { get; }

        public string HostGamertag { get; }

        public List<SessionMember> Members { get; } = new List<SessionMember>();

        public List<NetworkSession> Views { get; } = new List<NetworkSession>();

        public bool Ended { get; private set; }

        public int OpenPublicGamerSlots
        {
            get { return Math.Max(0, MaxGamers - PrivateGamerSlots - Members.Count); }
        }

        public void End()
        {
            Ended = true;
            OpenSessions.Remove(this);
        }

        /// <summary>
        /// Puts the packet into the inbox of the recipient, or of every gamer in the session (the
        /// sender included) when the recipient is null. An ended session delivers nothing.
        /// </summary>
        public void Deliver(byte[] packet, SessionMember sender, SessionMember recipient)
        {
            if (Ended)
            {
                return;
            }
            foreach (SessionMember member in Members)
            {
                if (recipient == null || member == recipient)
                {
                    member.Inbox.Enqueue((packet, sender));
                }
            }
        }
    }
}
