// Stand-in for SunBurn's GamePadState (BraveTo.SunBurn.Framework.Input): one frame's state of a
// connected pad, never changed once made. C is the X button and D the Y button.
using BraveTo.SunBurn.Framework.Primitives;
using XnaInput = Microsoft.Xna.Framework.Input;

namespace BraveTo.SunBurn.Framework.Input
{
    public class GamePadState
    {
        private readonly XnaInput.GamePadState state;

        internal GamePadState(XnaInput.GamePadState state)
        {
            this.state = state;
        }

        public bool AButtonPressed { get { return state.Buttons.A == XnaInput.ButtonState.Pressed; } }
        public bool BButtonPressed { get { return state.Buttons.B == XnaInput.ButtonState.Pressed; } }
        public bool CButtonPressed { get { return state.Buttons.X == XnaInput.ButtonState.Pressed; } }
        public bool DButtonPressed { get { return state.Buttons.Y == XnaInput.ButtonState.Pressed; } }
        public bool StartButtonPressed { get { return state.Buttons.Start == XnaInput.ButtonState.Pressed; } }
        public bool BackButtonPressed { get { return state.Buttons.Back == XnaInput.ButtonState.Pressed; } }

        /// <summary>
        /// X: right +1, left -1. Y: up +1, down -1.
        /// </summary>
        public Vector2 DPad
        {
            get
            {
                XnaInput.GamePadDPad d = state.DPad;
                return new Vector2(
                    (d.Right == XnaInput.ButtonState.Pressed ? 1 : 0) - (d.Left == XnaInput.ButtonState.Pressed ? 1 : 0),
                    (d.Up == XnaInput.ButtonState.Pressed ? 1 : 0) - (d.Down == XnaInput.ButtonState.Pressed ? 1 : 0));
            }
        }

        /// <summary>
        /// Each axis from -1 to 1, Y up.
        /// </summary>
        public Vector2 LeftThumbStick { get { return Vector2.FromXna(state.ThumbSticks.Left); } }
        public Vector2 RightThumbStick { get { return Vector2.FromXna(state.ThumbSticks.Right); } }

        /// <summary>
        /// 0 released to 1 fully pulled.
        /// </summary>
        public float LeftTrigger { get { return state.Triggers.Left; } }
        public float RightTrigger { get { return state.Triggers.Right; } }
    }
}
