// Stand-in for XNA 4.0's NetworkSession (Microsoft.Xna.Framework.Net), for sessions inside this
// process only. Each NetworkSession is one machine's view of a shared session: the gamers that came
// in through its Create or Join are its LocalGamers, the others are remote. A view knows the gamers
// already there when it is made; its Update raises the events queued for it, in order: GamerJoined
// for each of those and for each later arrival, GamerLeft when another view is disposed, and
// SessionEnded when the host's view is disposed (the session then ends).
//
// A second machine: pass new SignedInGamer(gamertag, pad) to Find(type, gamers, null) and Join, or
// to Create(type, gamers, maxGamers, 0, null). The other overloads use Gamer.SignedInGamers.
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework.GamerServices;

namespace Microsoft.Xna.Framework.Net
{
    public sealed class NetworkSession : IDisposable
    {
        private readonly Dictionary<SessionMember, NetworkGamer> gamerObjects = new Dictionary<SessionMember, NetworkGamer>();
        private readonly Queue<Action> pendingEvents = new Queue<Action>();

        private NetworkSession(SharedSession shared, bool isHost, List<SignedInGamer> gamers)
        {
            Shared = shared;
            IsHost = isHost;
            foreach (SignedInGamer signedInGamer in gamers)
            {
                LocalNetworkGamer gamer = new LocalNetworkGamer(new SessionMember(signedInGamer.Gamertag), this);
                gamerObjects.Add(gamer.Member, gamer);
                LocalGamers.Add(gamer);
                shared.Members.Add(gamer.Member);
                foreach (NetworkSession view in shared.Views)
                {
                    view.pendingEvents.Enqueue(() => view.RaiseGamerJoined(gamer.Member));
                }
            }
            shared.Views.Add(this);
            foreach (SessionMember member in shared.Members)
            {
                AllGamers.Add(GamerFor(member));
                pendingEvents.Enqueue(() => RaiseGamerJoined(member));
            }
        }

        public event EventHandler<GamerJoinedEventArgs> GamerJoined;

        public event EventHandler<GamerLeftEventArgs> GamerLeft;

        public event EventHandler<NetworkSessionEndedEventArgs> SessionEnded;

        /// <summary>
        /// Every gamer in the session as this view knows it, in the order they came in.
        /// </summary>
        public IList<NetworkGamer> AllGamers { get; } = new List<NetworkGamer>();

        public IList<LocalNetworkGamer> LocalGamers { get; } = new List<LocalNetworkGamer>();

        public bool IsHost { get; }

        internal SharedSession Shared { get; }

        public static NetworkSession Create(NetworkSessionType sessionType, int maxLocalGamers, int maxGamers)
        {
            return Create(sessionType, Gamer.SignedInGamers.Take(maxLocalGamers), maxGamers, 0, null);
        }

        public static NetworkSession Create(NetworkSessionType sessionType, IEnumerable<SignedInGamer> localGamers, int maxGamers, int privateGamerSlots, NetworkSessionProperties sessionProperties)
        {
            List<SignedInGamer> gamers = OnlineGamers(localGamers);
            SharedSession session = new SharedSession(sessionType, maxGamers, privateGamerSlots, gamers[0].Gamertag);
            SharedSession.OpenSessions.Add(session);
            return new NetworkSession(session, true, gamers);
        }

        public static AvailableNetworkSessionCollection Find(NetworkSessionType sessionType, int maxLocalGamers, NetworkSessionProperties searchProperties)
        {
            return Find(sessionType, Gamer.SignedInGamers.Take(maxLocalGamers), searchProperties);
        }

        /// <summary>
        /// The open sessions of the type that have room for the profiles and hold none of their
        /// gamertags. Join joins with those profiles.
        /// </summary>
        public static AvailableNetworkSessionCollection Find(NetworkSessionType sessionType, IEnumerable<SignedInGamer> localGamers, NetworkSessionProperties searchProperties)
        {
            List<SignedInGamer> gamers = OnlineGamers(localGamers);
            List<AvailableNetworkSession> found = new List<AvailableNetworkSession>();
            foreach (SharedSession session in SharedSession.OpenSessions)
            {
                if (session.Type == sessionType && session.OpenPublicGamerSlots >= gamers.Count
                    && !session.Members.Any(member => gamers.Any(gamer => gamer.Gamertag == member.Gamertag)))
                {
                    found.Add(new AvailableNetworkSession(session, gamers));
                }
            }
            return new AvailableNetworkSessionCollection(found);
        }

        public static NetworkSession Join(AvailableNetworkSession availableSession)
        {
            List<SignedInGamer> gamers = OnlineGamers(availableSession.LocalGamers);
            SharedSession session = availableSession.Session;
            if (session.Ended || session.OpenPublicGamerSlots < gamers.Count)
            {
                throw new InvalidOperationException("The session has ended or is full.");
            }
            return new NetworkSession(session, false, gamers);
        }

        /// <summary>
        /// Raises the queued events in order. A handler may dispose the view, which drops the rest.
        /// </summary>
        public void Update()
        {
            while (pendingEvents.Count > 0)
            {
                pendingEvents.Dequeue()();
            }
        }

        /// <summary>
        /// This machine leaves: its gamers leave the session (GamerLeft in the other views) or, for
        /// the host, the session ends (SessionEnded in the other views).
        /// </summary>
        public void Dispose()
        {
            pendingEvents.Clear();
            // Nothing more to do when already disposed or when the session is over.
            if (!Shared.Views.Remove(this) || Shared.Ended)
            {
                return;
            }
            if (IsHost)
            {
                Shared.End();
                foreach (NetworkSession view in Shared.Views)
                {
                    view.pendingEvents.Enqueue(view.RaiseSessionEnded);
                }
                return;
            }
            foreach (LocalNetworkGamer gamer in LocalGamers)
            {
                Shared.Members.Remove(gamer.Member);
                foreach (NetworkSession view in Shared.Views)
                {
                    view.pendingEvents.Enqueue(() => view.RaiseGamerLeft(gamer.Member));
                }
            }
        }

        /// <summary>
        /// This view's object for the member, made on first need for a remote one.
        /// </summary>
        internal NetworkGamer GamerFor(SessionMember member)
        {
            if (!gamerObjects.TryGetValue(member, out NetworkGamer gamer))
            {
                gamer = new NetworkGamer(member, false);
                gamerObjects.Add(member, gamer);
            }
            return gamer;
        }

        private void RaiseGamerJoined(SessionMember member)
        {
            NetworkGamer gamer = GamerFor(member);
            if (!AllGamers.Contains(gamer))
            {
                AllGamers.Add(gamer);
            }
            GamerJoined?.Invoke(this, new GamerJoinedEventArgs(gamer));
        }

        private void RaiseGamerLeft(SessionMember member)
        {
            NetworkGamer gamer = GamerFor(member);
            AllGamers.Remove(gamer);
            GamerLeft?.Invoke(this, new GamerLeftEventArgs(gamer));
        }

        private void RaiseSessionEnded()
        {
            SessionEnded?.Invoke(this, new NetworkSessionEndedEventArgs());
        }

        /// <summary>
        /// A PlayerMatch session needs profiles signed in to LIVE and allowed online sessions.
        /// </summary>
        private static List<SignedInGamer> OnlineGamers(IEnumerable<SignedInGamer> localGamers)
        {
            List<SignedInGamer> gamers = localGamers.ToList();
            if (gamers.Count == 0 || !gamers.All(gamer => gamer.IsSignedInToLive && gamer.Privileges.AllowOnlineSessions))
            {
                throw new InvalidOperationException("A PlayerMatch session needs profiles signed in to LIVE and allowed online sessions.");
            }
            return gamers;
        }
    }
}
