using BraveTo.SunBurn.Framework.Content;
using BraveTo.SunBurn.Framework.Models;
using BraveTo.SunBurn.Framework.Primitives;
using Microsoft.Xna.Framework;

namespace GameLibrary
{
    /// <summary>
    /// Message codes identify packet kinds; codes must stay unique per message since receivers
    /// match on them.
    /// </summary>
    public class Constants
    {

        // Networking //

        public const byte POSITION_SEND_FREQ = 100;

        // Messages to Host //

        // desc sent to say to host
        public const byte AVATAR_DESC = 1;

        // requests the host to send a bunch of stuff
        public const byte AVATAR_REQUESTED = 2;

        // Sent to any host object (used for updating animations, swinging direction, etc)
        public const byte PLAYER_WORLD = 3;

        /// <summary>
        /// Sent when a player fires the pistol.
        /// </summary>
        public const byte PLAYER_FIRED_PISTOL = 15;

        // Sent to all machines telling when a projectile is fired
        public const byte PLAYER_PROJECTILE = 16;

        // START SESSION //

        public const int AVATAR_DESCRIPTION_LENGTH = 1021;
        
        /// <summary>
        /// Session size limits; MIN_NET_GAMERS of 1 allows a session with only one player.
        /// </summary>
        public static int MAX_LOCAL_GAMERS = 4;

        public static int MIN_NET_GAMERS = 1;

        public static int MAX_NET_GAMERS = 8;

        // Game states
        public const byte STATE_PLAY_RESUMED = 20;
        public const byte STATE_PLAY_ENDED = 21;
        public const byte STATE_HOST_PAUSED = 22;

        // Player states
        public const byte INFO_PLAYER_PAUSED = 23;
        /// <summary>
        /// Sent when a player is killed.
        /// </summary>
        public const byte PLAYER_FRAGGED = 70;
    }
}
