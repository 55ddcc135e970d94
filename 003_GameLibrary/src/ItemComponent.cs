/*
 * Keeps an axis-aligned pick-up box around the owning scene entity and rebuilds it from the
 * entity's world translation on every update. The box spans 2 units either side in X and Z, 5
 * below and 10 above in Y, so an entity at (10,0,3) gets Min (8,-5,1) and Max (12,10,5).
 */
using BraveTo.SunBurn.Engine.Components;
using BraveTo.SunBurn.Framework.Core;
using BraveTo.SunBurn.Engine.Rendering;
using BraveTo.SunBurn.Engine.Core;
using BraveTo.SunBurn.Framework;
using BraveTo.SunBurn.Framework.Primitives;
using BraveTo.SunBurn.Framework.Graphics.Effects;
using BraveTo.SunBurn.Framework.Graphics;
using Microsoft.Xna.Framework.Graphics;

namespace GameLibrary
{
    public class ItemComponent : BaseComponent<ISceneEntity>
    {
        private static Vector3 minAquire = new Vector3(-2, -5, -2);
        private static Vector3 maxAquire = new Vector3(2, 10, 2);

        /// <summary>
        /// This stays an empty box until the first OnUpdate runs.
        /// </summary>
        private BoundingBox aquireBounds = new BoundingBox();
        public BoundingBox AquireBounds
        {
            get
            {
                return aquireBounds;
            }
        }

        public override void OnUpdate(GameTime gametime)
        {
            Vector3 parentPosition = base.ParentObject.World.Translation;


            aquireBounds.Min = parentPosition + minAquire;
            aquireBounds.Max = parentPosition + maxAquire;

            base.OnUpdate(gametime);
        }
    }
}
