// Stand-in for SunBurn's ISceneState (BraveTo.SunBurn.Engine.Core): the camera of the frame being
// drawn.
using BraveTo.SunBurn.Framework.Primitives;

namespace BraveTo.SunBurn.Engine.Core
{
    public interface ISceneState
    {
        Matrix View { get; }

        Matrix Projection { get; }
    }
}
