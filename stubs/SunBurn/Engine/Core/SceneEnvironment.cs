// Stand-in for SunBurn's SceneEnvironment (BraveTo.SunBurn.Engine.Core): a scene's environment
// settings. No environment file is shipped; ContentDatabase's placeholder sees 500 units far.
namespace BraveTo.SunBurn.Engine.Core
{
    public class SceneEnvironment
    {
        /// <summary>
        /// How far the camera sees: the far plane of the game's projection.
        /// </summary>
        public float VisibleDistance { get; set; }
    }
}
