// Stand-in for XNA 4.0's PacketReader (Microsoft.Xna.Framework.Net): a little-endian BinaryReader
// over the last packet that LocalNetworkGamer.ReceiveData put into it, read from its start.
using System.IO;

namespace Microsoft.Xna.Framework.Net
{
    public class PacketReader : BinaryReader
    {
        public PacketReader()
            : base(new MemoryStream())
        {
        }

        public Vector3 ReadVector3()
        {
            return new Vector3(ReadSingle(), ReadSingle(), ReadSingle());
        }

        internal void Fill(byte[] packet)
        {
            MemoryStream buffer = (MemoryStream)BaseStream;
            buffer.SetLength(0);
            buffer.Write(packet, 0, packet.Length);
            buffer.Position = 0;
        }
    }
}
