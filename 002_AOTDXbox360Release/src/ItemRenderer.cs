/*
 * Holds one preloaded item per item type and draws whichever item the player currently carries.
 * LoadContent loads four models and stores each item under its ItemTypes value. Draw then looks up
 * the player's currentItem and hands the lighting and camera matrices, unchanged, to that item's
 * Draw.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework.GamerServices;
using BraveTo.SunBurn.Framework.Primitives;
using BraveTo.SunBurn.Framework.Models;
using BraveTo.SunBurn.Framework.Content;
using BraveTo.SunBurn.Framework.Core;
using BraveTo.SunBurn.Engine.Core;
using BraveTo.SunBurn.Engine.Lights;
using BraveTo.SunBurn.Framework.Graphics;
using GameLibrary;

namespace AOTD_Xbox360Release
{
    public class ItemRenderer
    {
        public Dictionary<int, Item> itemMap = new Dictionary<int, Item>();
        
        /// <summary>
        /// Uses Add, so a second call throws ArgumentException on the duplicate keys.
        /// </summary>
        public void LoadContent(SceneInterface scene)
        {
            ContentDatabase ContentDatabase = BaseGameProgram.Instance.ContentDatabase;

            SwordItem swordItem = new SwordItem(ContentDatabase.Load<Model>("Models/Items/Sword/Sword"));
            HatchetItem hatchetItem = new HatchetItem(ContentDatabase.Load<Model>("Models/Items/Hatchet/Hatchet"));
            ShovelItem shovelItem = new ShovelItem(ContentDatabase.Load<Model>("Models/Items/Shovel/Shovel"));
            PistolItem pistolItem = new PistolItem(ContentDatabase.Load<Model>("Models/Items/Pistol/Pistol"));

            itemMap.Add((int)ItemTypes.Sword, swordItem);
            itemMap.Add((int)ItemTypes.Hatchet, hatchetItem);
            itemMap.Add((int)ItemTypes.Shovel, shovelItem);
            itemMap.Add((int)ItemTypes.Pistol, pistolItem);
        }

        public void Draw(GameTime gameTime, CompositeLighting lighting, AvatarPlayer player, Matrix cameraView, Matrix cameraProjection)
        {
            // Fists has no entry and draws nothing. Any other currentItem must be one of the four
            // loaded keys, or the lookup throws KeyNotFoundException.
            if(player.currentItem != ItemTypes.Fists)
            {
                itemMap[(int)player.currentItem].Draw(gameTime, lighting, player, cameraView, cameraProjection);
            }
        }
    }
}
