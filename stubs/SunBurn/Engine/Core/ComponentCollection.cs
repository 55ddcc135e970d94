// Stand-in for SunBurn's component collection (BraveTo.SunBurn.Engine.Core): the components of one
// scene entity. Adding a component makes the entity its parent object; SceneInterface.Update runs
// each one's OnUpdate.
using System;
using System.Collections.Generic;
using BraveTo.SunBurn.Engine.Components;
using BraveTo.SunBurn.Framework.Core;

namespace BraveTo.SunBurn.Engine.Core
{
    public class ComponentCollection
    {
        private readonly ISceneEntity owner;
        private readonly List<IComponent> components = new List<IComponent>();

        internal ComponentCollection(ISceneEntity owner)
        {
            this.owner = owner;
        }

        public void Add<T>(BaseComponent<T> component) where T : class, ISceneEntity
        {
            if (component == null)
                throw new ArgumentNullException("component");
            ((IComponent)component).Attach(owner);
            components.Add(component);
        }

        /// <summary>
        /// The first component of exactly type T, or with searchInherited of T or a type derived
        /// from it; null when there is none.
        /// </summary>
        public T GetComponent<T>(bool searchInherited) where T : class
        {
            foreach (IComponent component in components)
            {
                if (searchInherited ? component is T : component.GetType() == typeof(T))
                    return (T)component;
            }
            return null;
        }

        internal void Update(GameTime gameTime)
        {
            foreach (IComponent component in components.ToArray())
                component.OnUpdate(gameTime);
        }
    }
}
