// Part of the SunBurn stand-in's components (BraveTo.SunBurn.Engine.Components): what a scene
// entity's ComponentCollection needs of any component, whatever its parent type.
using BraveTo.SunBurn.Engine.Core;
using BraveTo.SunBurn.Framework.Core;

namespace BraveTo.SunBurn.Engine.Components
{
    internal interface IComponent
    {
        void Attach(ISceneEntity parent);

        void OnUpdate(GameTime gameTime);
    }
}
