// Stand-in for XNA 4.0's AvatarDescription (Microsoft.Xna.Framework.GamerServices): the 1021 bytes
// that describe an avatar. Reading a gamer's avatar completes at once (the callback runs before
// BeginGetFromGamer returns) and gives a blank description of 1021 zero bytes.
using System;

namespace Microsoft.Xna.Framework.GamerServices
{
    public class AvatarDescription
    {
        public AvatarDescription(byte[] data)
        {
            Description = data;
        }

        public byte[] Description { get; }

        public bool IsValid
        {
            get { return Description.Length == 1021; }
        }

        public static IAsyncResult BeginGetFromGamer(Gamer gamer, AsyncCallback callback, object state)
        {
            IAsyncResult result = new CompletedAsyncResult(state);
            callback(result);
            return result;
        }

        public static AvatarDescription EndGetFromGamer(IAsyncResult result)
        {
            return new AvatarDescription(new byte[1021]);
        }
    }
}
