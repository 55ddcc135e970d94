using System;

namespace GameLibrary
{
    /// <summary>
    /// A held item and the damage range it deals; rollDamage includes min and excludes max.
    /// </summary>
    public class Item
    {
        /// <summary>
        /// Damage range of an item made without one.
        /// </summary>
        public static int DEFAULT_MIN_DAMAGE = 20;
        public static int DEFAULT_MAX_DAMAGE = 40;

        private static Random rnd = new Random();

        public ItemTypes itemType;
        private int minDamage;
        private int maxDamage;

        public Item(ItemTypes itemType)
            : this(itemType, DEFAULT_MIN_DAMAGE, DEFAULT_MAX_DAMAGE)
        {
        }

        public Item(ItemTypes itemType, int minDamage, int maxDamage)
        {
            this.itemType = itemType;
            this.minDamage = minDamage;
            this.maxDamage = maxDamage;
        }

        public int rollDamage()
        {
            return rnd.Next(minDamage, maxDamage);
        }
    }
}
