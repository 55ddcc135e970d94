/*
 * Signed unit values, with Up as -1 and Down as 1.
 */
namespace GameLibrary
{
    public enum TransitionDirection
    {
        Up      = -1,
        Down    = 1
    }
}
