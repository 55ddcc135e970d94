// Stand-in for SunBurn's object manager (BraveTo.SunBurn.Engine.Core): the entities placed in a
// scene, found by their world bounds.
using System.Collections.Generic;
using BraveTo.SunBurn.Framework.Primitives;

namespace BraveTo.SunBurn.Engine.Core
{
    public class ObjectManager
    {
        private readonly List<ISceneEntity> entities = new List<ISceneEntity>();

        internal ObjectManager()
        {
        }

        internal IEnumerable<ISceneEntity> Entities
        {
            get { return entities.ToArray(); }
        }

        /// <summary>
        /// Places the entity in the scene; placing it again changes nothing.
        /// </summary>
        public void Submit(ISceneEntity entity)
        {
            if (!entities.Contains(entity))
                entities.Add(entity);
        }

        public void Remove(ISceneEntity entity)
        {
            entities.Remove(entity);
        }

        /// <summary>
        /// Adds to foundObjects each held entity whose world bounds meet worldBounds (touching
        /// counts) and that is a T. The list is not cleared first.
        /// </summary>
        public void Find<T>(List<T> foundObjects, BoundingBox worldBounds, ObjectFilter filter)
        {
            if ((filter & ObjectFilter.All) == 0)
                return;
            foreach (ISceneEntity entity in entities)
            {
                if (!entity.WorldBoundingBox.Intersects(worldBounds))
                    continue;
                if (entity is T found)
                    foundObjects.Add(found);
            }
        }
    }
}
