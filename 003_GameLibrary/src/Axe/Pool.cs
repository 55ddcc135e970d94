namespace GameLibrary.Axe
{
    /// <summary>
    /// Hands out the preallocated items in order; once they are all out, the factory makes new
    /// ones, since nothing is ever handed back.
    /// </summary>
    public class Pool<T>
    {
        private T[] items;
        private Factory<T> factory;
        private int next = 0;

        public Pool(T[] items, Factory<T> factory)
        {
            this.items = items;
            this.factory = factory;
            for (int i = 0; i < items.Length; i++)
            {
                items[i] = factory();
            }
        }

        public T alloc()
        {
            if (next < items.Length)
            {
                return items[next++];
            }
            return factory();
        }
    }
}
