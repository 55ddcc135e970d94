/*
 * Four zombie states numbered 0 to 3; C# allows the trailing comma after Dying.
 */
namespace GameLibrary
{
    public enum ZombieState
    {
        Moving,
        Attacking,
        Hit,
        Dying,
    }
}
