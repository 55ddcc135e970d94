// Stand-in for SunBurn's InputDevice (BraveTo.SunBurn.Framework.Input): the latest keyboard, pad
// and mouse snapshots. The game loop calls Update each frame with MonoGame's states; tests call it
// with states they make. Each Update makes new snapshot objects, so a snapshot kept from an earlier
// frame keeps its values. Before any Update no key is down, no pad is connected and the mouse is in
// the middle of the screen.
using XnaInput = Microsoft.Xna.Framework.Input;
using GraphicsDevice = BraveTo.SunBurn.Framework.Graphics.GraphicsDevice;

namespace BraveTo.SunBurn.Framework.Input
{
    public class InputDevice
    {
        private readonly GraphicsDevice graphics;

        internal InputDevice(GraphicsDevice graphics)
        {
            this.graphics = graphics;
            KeyboardState = new KeyboardState(new XnaInput.KeyboardState());
            GamePadStates = new GamePadStateCollection(new GamePadState[4]);
            MouseState = new MouseState(graphics, graphics.BackBufferWidth / 2, graphics.BackBufferHeight / 2);
        }

        public KeyboardState KeyboardState { get; private set; }

        public GamePadStateCollection GamePadStates { get; private set; }

        public MouseState MouseState { get; private set; }

        /// <summary>
        /// Takes this frame's states. gamePads[i] is PlayerIndex i; a missing entry or one that is
        /// not connected reads as no pad. The mouse position is in back buffer pixels.
        /// </summary>
        public void Update(XnaInput.KeyboardState keyboard, XnaInput.GamePadState[] gamePads, XnaInput.MouseState mouse)
        {
            GamePadState[] pads = new GamePadState[4];
            for (int i = 0; i < pads.Length; i++)
            {
                if (gamePads != null && i < gamePads.Length && gamePads[i].IsConnected)
                    pads[i] = new GamePadState(gamePads[i]);
            }
            KeyboardState = new KeyboardState(keyboard);
            GamePadStates = new GamePadStateCollection(pads);
            MouseState = new MouseState(graphics, mouse.X, mouse.Y);
        }
    }
}
