// Stand-in for SunBurn's SceneEntity (BraveTo.SunBurn.Engine.Core). No scene file is shipped, so
// entities are made in code: name, world transform and object-space bounds are settable, the world
// bounds follow from them, and components are attached through Components.Add.
using System;
using BraveTo.SunBurn.Framework.Primitives;

namespace BraveTo.SunBurn.Engine.Core
{
    public class SceneEntity : ISceneEntity
    {
        public SceneEntity()
        {
            World = Matrix.Identity;
            Components = new ComponentCollection(this);
        }

        public SceneEntity(string name)
            : this()
        {
            Name = name;
        }

        public string Name { get; set; }

        public Matrix World { get; set; }

        /// <summary>
        /// The bounds around the entity's own origin, before World places it.
        /// </summary>
        public BoundingBox ObjectSpaceBoundingBox { get; set; }

        /// <summary>
        /// The object-space bounds moved by World: the box around their eight transformed corners.
        /// </summary>
        public BoundingBox WorldBoundingBox
        {
            get
            {
                BoundingBox box = ObjectSpaceBoundingBox;
                Matrix world = World;
                Vector3 min = new Vector3(float.MaxValue, float.MaxValue, float.MaxValue);
                Vector3 max = new Vector3(float.MinValue, float.MinValue, float.MinValue);
                for (int i = 0; i < 8; i++)
                {
                    Vector3 corner = new Vector3(
                        (i & 1) == 0 ? box.Min.X : box.Max.X,
                        (i & 2) == 0 ? box.Min.Y : box.Max.Y,
                        (i & 4) == 0 ? box.Min.Z : box.Max.Z);
                    corner = Vector3.Transform(corner, world);
                    min = new Vector3(Math.Min(min.X, corner.X), Math.Min(min.Y, corner.Y), Math.Min(min.Z, corner.Z));
                    max = new Vector3(Math.Max(max.X, corner.X), Math.Max(max.Y, corner.Y), Math.Max(max.Z, corner.Z));
                }
                return new BoundingBox(min, max);
            }
        }

        public ComponentCollection Components { get; private set; }
    }
}
