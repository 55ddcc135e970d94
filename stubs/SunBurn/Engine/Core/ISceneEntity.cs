// Stand-in for SunBurn's ISceneEntity (BraveTo.SunBurn.Engine.Core): something placed in a scene,
// with a name, a world transform, world bounds and components.
using BraveTo.SunBurn.Framework.Primitives;

namespace BraveTo.SunBurn.Engine.Core
{
    public interface ISceneEntity
    {
        string Name { get; }

        Matrix World { get; }

        /// <summary>
        /// The box that ObjectManager.Find tests against.
        /// </summary>
        BoundingBox WorldBoundingBox { get; }

        ComponentCollection Components { get; }
    }
}
