/*
 * Notification kinds with explicit values 0 to 5, which stay fixed whatever the declaration order.
 */
namespace GameLibrary
{
    public enum NotifyType
    {
        JOIN        = 0,
        LEAVE       = 1,
        SESSIONEND  = 2,
        FRAG        = 3,
        SEARCHWEAPONS = 4,
        GAMEOVER = 5
    }
}
