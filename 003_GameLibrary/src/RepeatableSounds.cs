/*
 * Four sound kinds, implicitly numbered 0 to 3 in the order they are declared.
 */
namespace GameLibrary
{
    public enum RepeatableSounds
    {
        WalkingSound,
        Destruction,
        Fire,
        Energy
    }
}
