/*
 * Keeps a narrow collision box for a tree entity and rebuilds it on each update from only the
 * entity's X and Z. Y stays zero, so the box spans -5 to 10 vertically whatever the entity's
 * height: an entity at (4,7,2) gets Min (3.5,-5,1.5) and Max (4.5,10,2.5).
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
	public class TreeComponent : BaseComponent<ISceneEntity>
	{
		private Vector3 horizonalPosition = new Vector3();
		private BoundingBox bounds = new BoundingBox();
		public BoundingBox Bounds
		{
			get
			{
				return this.bounds;
			}
		}
		public override void OnUpdate(GameTime gametime)
		{
			Vector3 parentPosition = base.ParentObject.World.Translation;
			this.horizonalPosition.X = parentPosition.X;
			this.horizonalPosition.Z = parentPosition.Z;
			this.bounds.Min = this.horizonalPosition + min;
			this.bounds.Max = this.horizonalPosition + max;
			base.OnUpdate(gametime);
		}
		private static Vector3 min = new Vector3(-0.5f, -5, -0.5f);
		private static Vector3 max = new Vector3(0.5f, 10, 0.5f);
	}
}
