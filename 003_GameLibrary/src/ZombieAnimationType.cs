/*
 * Eight zombie animation kinds, implicitly numbered 0 to 7 in the order they are declared.
 */
namespace GameLibrary
{
    public enum ZombieAnimationType
    {
        Walk,
        Run,
        Attack1,
        Attack2,
        Attack3,
        Die,
        Hit1,
        Hit2
    }
}
