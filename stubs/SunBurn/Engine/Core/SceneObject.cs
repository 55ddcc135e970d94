// Stand-in for SunBurn's SceneObject (BraveTo.SunBurn.Engine.Core): a scene entity that is
// geometry (such as the "ground" or an item lying in the world). It draws nothing here.
namespace BraveTo.SunBurn.Engine.Core
{
    public class SceneObject : SceneEntity, ISceneObject
    {
        public SceneObject()
        {
        }

        public SceneObject(string name)
            : base(name)
        {
        }
    }
}
