/*
 * Parameterless generic delegate that returns a value of type T each time it is invoked.
 */
namespace GameLibrary.Axe
{
    public delegate T Factory<T>();

}
