// Stand-in for SunBurn's KeyboardState (BraveTo.SunBurn.Framework.Input): one frame's keyboard,
// never changed once made.
using XnaInput = Microsoft.Xna.Framework.Input;

namespace BraveTo.SunBurn.Framework.Input
{
    public class KeyboardState
    {
        private readonly XnaInput.KeyboardState state;

        internal KeyboardState(XnaInput.KeyboardState state)
        {
            this.state = state;
        }

        /// <summary>
        /// True while the key is down in this frame. Any MonoGame key value may be cast in.
        /// </summary>
        public bool KeyPressed(Keys key)
        {
            return state.IsKeyDown((XnaInput.Keys)(int)key);
        }
    }
}
