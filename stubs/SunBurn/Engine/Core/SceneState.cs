// Stand-in for SunBurn's SceneState (BraveTo.SunBurn.Engine.Core): keeps the camera given to
// BeginFrameRendering.
using BraveTo.SunBurn.Framework.Core;
using BraveTo.SunBurn.Framework.Primitives;

namespace BraveTo.SunBurn.Engine.Core
{
    public class SceneState : ISceneState
    {
        public SceneState()
        {
            View = Matrix.Identity;
            Projection = Matrix.Identity;
        }

        public Matrix View { get; private set; }

        public Matrix Projection { get; private set; }

        public void BeginFrameRendering(Matrix view, Matrix projection, GameTime gameTime, SceneEnvironment environment,
            FrameBuffers frameBuffers, bool renderingToScreen)
        {
            View = view;
            Projection = projection;
        }

        public void EndFrameRendering()
        {
        }
    }
}
