/*
 * Represents a request from a network gamer; subclasses write the reply in writeResponse.
 * AvatarRequest writes a message-type byte and the local player's avatar description, sends them
 * reliably and in order to the requester alone, then sets RequestReponseComplete.
 */
using Microsoft.Xna.Framework.Net;

namespace GameLibrary
{
    public class Request
    {
        public bool RequestReponseComplete = false;
        public RequestType requestType;
        protected NetworkGamer requester;

        public Request(RequestType requestType, NetworkGamer requester)
        {
            this.requestType = requestType;
            this.requester = requester;
        }

        /// <summary>
        /// The base reply writes and sends nothing and leaves RequestReponseComplete false.
        /// </summary>
        public virtual void writeResponse(LocalNetworkGamer gamer, PacketWriter packetWriter)
        {

        }
    }
    public class AvatarRequest : Request
    {
        public AvatarRequest(RequestType requestType, NetworkGamer requester)
            : base(requestType, requester)
        {
            
        }

        public override void writeResponse(LocalNetworkGamer gamer, PacketWriter packetWriter)
        { 
            // The type byte goes first so the receiver can read it before the payload.
            packetWriter.Write((byte)Message.RESPONSE_AVATAR); // write packetType AvatarDescription
            packetWriter.Write(BaseGameProgram.Instance.player.avatarDescription.Description);

            // send packet
            gamer.SendData(packetWriter, SendDataOptions.ReliableInOrder, this.requester);
            RequestReponseComplete = true;
            System.Diagnostics.Debug.WriteLine("AvatarRequest AVATAR_DESC sent");
        }
    }
}
