/*
 * Five item kinds with explicit values 0 to 4, with Fists as 0.
 */
namespace GameLibrary
{
    public enum ItemTypes
    {
        Fists       = 0,
        Sword       = 1,
        Shovel      = 2,
        Hatchet     = 3,
        Pistol      = 4
    }
}
