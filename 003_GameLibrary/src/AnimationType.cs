/*
 * Names the player animations with fixed values from 0 to 21, in two groups: specific weapon and
 * punch poses first, then more general motions.
 */
namespace GameLibrary
{
    public enum AnimationType
    {
        FistsUp         = 0,
        FistsDown       = 1,
        FistsWalking    = 2,
        MeleeUp         = 3,
        MeleeDown       = 4,
        MeleeWalking    = 5,
        SwingAxe        = 6,
        SwingSword      = 7,
        Shoot           = 8,
        PunchLeft       = 9,
        PunchRight      = 10,
        Faint           = 11,

        /// <summary>
        /// The second group continues at 12 right after Faint, so every value stays distinct across
        /// both groups.
        /// </summary>
        SwingGeneric = 12,
        RunningGeneric = 13,
        Punch = 14,
        Idle = 15,
        AnyDown = 16,
        AnyUp = 17,
        Jump = 18,
        IdleTwitch = 19,
        Fall = 20,
        Walk = 21
    }
}
