using BraveTo.SunBurn.Framework.Primitives;

namespace GameLibrary
{
    /// <summary>
    /// A pickup hint drawn in the world at an item's position.
    /// </summary>
    public class ItemHint
    {
        public string name;
        public Vector3 position;
        public bool isInAcquireRange = false;
    }
}
