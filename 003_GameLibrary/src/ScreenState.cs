/*
 * Four screen transition states, implicitly numbered 0 to 3 in the order they are declared.
 */
namespace GameLibrary
{
    public enum ScreenState
    {
        TransitionOn,
        Active,
        TransitionOff,
        Hidden
    }
}
