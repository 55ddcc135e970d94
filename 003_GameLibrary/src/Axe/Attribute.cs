namespace GameLibrary.Axe
{
    /// <summary>
    /// A value that a Path can set.
    /// </summary>
    public interface Attribute<T>
    {
    }
}
