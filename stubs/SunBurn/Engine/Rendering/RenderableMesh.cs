// Stand-in for SunBurn's RenderableMesh (BraveTo.SunBurn.Engine.Rendering): how ObjectManager.Find
// hands out a scene object when asked for meshes.
using BraveTo.SunBurn.Engine.Core;

namespace BraveTo.SunBurn.Engine.Rendering
{
    public class RenderableMesh
    {
        internal RenderableMesh(ISceneObject sceneObject)
        {
            SceneObject = sceneObject;
        }

        public ISceneObject SceneObject { get; private set; }
    }
}
