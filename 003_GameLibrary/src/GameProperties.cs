using BraveTo.SunBurn.Framework.Primitives;

namespace GameLibrary
{
    /// <summary>
    /// Global settings. The control signs are 1 for "Normal" and -1 for "Inverted".
    /// </summary>
    public static class GameProperties
    {
        /// <summary>
        /// Centre of the 1280x720 back buffer.
        /// </summary>
        public static Vector2 ScreenCenterPoint = new Vector2(640, 360);

        public static int XZControl = 1;
        public static int YControl = 1;
    }
}
