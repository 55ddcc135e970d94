// Stand-in for SunBurn's MouseState (BraveTo.SunBurn.Framework.Input): one frame's mouse position,
// normalized by the back buffer size (1280x720 without a device).
using BraveTo.SunBurn.Framework.Graphics;

namespace BraveTo.SunBurn.Framework.Input
{
    public class MouseState
    {
        private readonly GraphicsDevice graphics;

        internal MouseState(GraphicsDevice graphics, int x, int y)
        {
            this.graphics = graphics;
            NormalizedX = (float)x / graphics.BackBufferWidth;
            NormalizedY = (float)y / graphics.BackBufferHeight;
        }

        public float NormalizedX { get; private set; }

        public float NormalizedY { get; private set; }

        /// <summary>
        /// Moves this snapshot's position and, while the game loop runs, the real cursor.
        /// </summary>
        public void SetPositionNormalized(float x, float y)
        {
            NormalizedX = x;
            NormalizedY = y;
            if (graphics.XnaDevice != null)
                Microsoft.Xna.Framework.Input.Mouse.SetPosition((int)(x * graphics.BackBufferWidth), (int)(y * graphics.BackBufferHeight));
        }
    }
}
