// Stand-in for SunBurn's BaseComponent<T> (BraveTo.SunBurn.Engine.Components): behaviour attached
// to a scene entity through its Components, updated by SceneInterface.Update.
using System;
using BraveTo.SunBurn.Engine.Core;
using BraveTo.SunBurn.Framework.Core;

namespace BraveTo.SunBurn.Engine.Components
{
    public abstract class BaseComponent<T> : IComponent where T : class, ISceneEntity
    {
        /// <summary>
        /// The entity whose Components this was added to; null before that.
        /// </summary>
        public T ParentObject { get; private set; }

        public virtual void OnUpdate(GameTime gameTime)
        {
        }

        void IComponent.Attach(ISceneEntity parent)
        {
            T typedParent = parent as T;
            if (typedParent == null)
                throw new ArgumentException("The entity is not a " + typeof(T).Name + ".", "parent");
            ParentObject = typedParent;
        }
    }
}
