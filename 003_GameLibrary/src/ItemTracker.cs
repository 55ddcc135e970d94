/*
 * Records which items the player holds in a dictionary keyed by the integer value of ItemTypes.
 * Fists is added at construction and nothing here removes it. ItemAcquired maps a pickup name to
 * an item and replaces any entry of that type, while the other methods only query the dictionary.
 */
using System;
using System.Collections.Generic;

namespace GameLibrary
{
    public class ItemTracker
    {
        Dictionary<int, Item> acquiredItems = new Dictionary<int, Item>();

        public ItemTracker()
        {
            acquiredItems[(int)ItemTypes.Fists] = new Item(ItemTypes.Fists);
            // When BaseGameProgram.DEBUG is set, the other four items are granted at once with
            // preset values.
            if (BaseGameProgram.DEBUG)
            {
                acquiredItems[(int)ItemTypes.Shovel] = new Item(ItemTypes.Shovel);
                acquiredItems[(int)ItemTypes.Hatchet] = new Item(ItemTypes.Hatchet, 30, 50);
                acquiredItems[(int)ItemTypes.Sword] = new Item(ItemTypes.Sword, 40, 75);
                acquiredItems[(int)ItemTypes.Pistol] = new Item(ItemTypes.Pistol, 40, 75);
            }
        }
        public int itemCount()
        {
            return acquiredItems.Count;
        }

        /// <summary>
        /// Returns the item's position in dictionary enumeration order, which is not guaranteed to
        /// match insertion order. If no item matches, it returns the item count, one past the last
        /// position.
        /// </summary>
        public int itemIndex(ItemTypes pItemType)
        {
            int counter = 0;
            foreach (Item item in acquiredItems.Values)
            {
                if (item.itemType == pItemType)
                {
                    return counter;
                }
                counter++;
            }
            return counter;
        }
        public bool hasItems()
        {
            // The test is more than one because Fists is held from the start, so true means
            // something beyond Fists was acquired.
            return acquiredItems.Count > 1;
        }
        public bool hasItem(ItemTypes itemType)
        {
            return acquiredItems.ContainsKey((int)itemType);
        }

        public Item getItem(ItemTypes itemType)
        {
            // This throws KeyNotFoundException when the item is not held, so check hasItem first.
            return acquiredItems[(int)itemType];
        }

        public void ItemAcquired(String name)
        {
            // Names are compared case-sensitively. An unknown name changes nothing, and acquiring
            // the same item again replaces its entry with a new Item.
            if (name.Equals("Shovel"))
            {
                acquiredItems[(int)ItemTypes.Shovel] = new Item(ItemTypes.Shovel);
            }
            else if (name.Equals("Hatchet"))
            {
                acquiredItems[(int)ItemTypes.Hatchet] = new Item(ItemTypes.Hatchet);
            }
            else if (name.Equals("Sword"))
            {
                acquiredItems[(int)ItemTypes.Sword] = new Item(ItemTypes.Sword, 40, 75);
            }
            else if (name.Equals("Pistol"))
            {
                acquiredItems[(int)ItemTypes.Pistol] = new Item(ItemTypes.Pistol, 80, 200);
            }
        }
    }
}
