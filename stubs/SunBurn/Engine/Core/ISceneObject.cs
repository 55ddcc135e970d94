// Stand-in for SunBurn's ISceneObject (BraveTo.SunBurn.Engine.Core): a scene entity that is
// geometry.
namespace BraveTo.SunBurn.Engine.Core
{
    public interface ISceneObject : ISceneEntity
    {
    }
}
