/*
 * Interface that sets a subject attribute of type T from a float delta.
 */
namespace GameLibrary.Axe
{
    public interface Path<T>
    {
        void Set(Attribute<T> subject, float delta);
    }
}
