// Stand-in for XNA 4.0's LocalNetworkGamer (Microsoft.Xna.Framework.Net): a gamer playing on this
// machine. SendData empties the writer and hands the packet at once to every gamer in the session
// (this one included) or to one recipient; ReceiveData takes the gamer's packets in the order sent.
namespace Microsoft.Xna.Framework.Net
{
    public class LocalNetworkGamer : NetworkGamer
    {
        private readonly NetworkSession session;

        internal LocalNetworkGamer(SessionMember member, NetworkSession session)
            : base(member, true)
        {
            this.session = session;
        }

        public bool IsDataAvailable
        {
            get { return Member.Inbox.Count > 0; }
        }

        /// <summary>
        /// Puts the next packet into the reader and returns its length; the sender is this
        /// session view's object for the gamer who sent it.
        /// </summary>
        public int ReceiveData(PacketReader data, out NetworkGamer sender)
        {
            (byte[] packet, SessionMember from) = Member.Inbox.Dequeue();
            sender = session.GamerFor(from);
            data.Fill(packet);
            return packet.Length;
        }

        public void SendData(PacketWriter data, SendDataOptions options)
        {
            session.Shared.Deliver(data.TakePacket(), Member, null);
        }

        public void SendData(PacketWriter data, SendDataOptions options, NetworkGamer recipient)
        {
            session.Shared.Deliver(data.TakePacket(), Member, recipient.Member);
        }
    }
}
