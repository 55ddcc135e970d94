/*
 * Session phases backed by byte, so each value fits in a single byte.
 */
namespace GameLibrary
{
    public enum NetworkGameState : byte
    {
        Initializing,
        Playing,
        Ended
    }
}
