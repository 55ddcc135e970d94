// Stand-in for XNA 4.0's PacketWriter (Microsoft.Xna.Framework.Net): a little-endian BinaryWriter
// over a growing buffer. LocalNetworkGamer.SendData takes the bytes written so far and empties the
// writer, so whatever is written after a send leads the next packet.
using System.IO;

namespace Microsoft.Xna.Framework.Net
{
    public class PacketWriter : BinaryWriter
    {
        public PacketWriter()
            : base(new MemoryStream())
        {
        }

        public void Write(Vector3 value)
        {
            Write(value.X);
            Write(value.Y);
            Write(value.Z);
        }

        internal byte[] TakePacket()
        {
            MemoryStream buffer = (MemoryStream)BaseStream;
            byte[] packet = buffer.ToArray();
            buffer.SetLength(0);
            return packet;
        }
    }
}
