// Stand-in for SunBurn's RenderableMesh (BraveTo.SunBurn.Engine.Rendering): a mesh of a scene
// object. No scene file ships, so ObjectManager.Find finds none.
using BraveTo.SunBurn.Engine.Core;

namespace BraveTo.SunBurn.Engine.Rendering
{
    public class RenderableMesh
    {
        public ISceneObject SceneObject { get; private set; }
    }
}
