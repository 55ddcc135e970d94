using BraveTo.SunBurn.Framework.Core;
using BraveTo.SunBurn.Framework.Primitives;

namespace GameLibrary.Input
{
    /// <summary>
    /// Combines a player's input sources, and flies a free camera with them while the editor is
    /// open.
    /// </summary>
    public class InputHelper
    {
        public CompositeInputSource _InputSources;

        private float freeCameraSpeed;
        private Vector3 freeCameraPosition;
        /// <summary>
        /// X is the pitch and Y the yaw, in radians.
        /// </summary>
        private Vector3 freeCameraRotation;

        public InputHelper(float freeCameraSpeed, Vector3 freeCameraPosition, Vector3 freeCameraRotation, params BaseInputSource[] sources)
        {
            this.freeCameraSpeed = freeCameraSpeed;
            this.freeCameraPosition = freeCameraPosition;
            this.freeCameraRotation = freeCameraRotation;
            _InputSources = new CompositeInputSource(sources);
        }

        public void Update()
        {
            _InputSources.Update();
        }

        /// <summary>
        /// Turns and moves the free camera by this frame's input, scaled by the elapsed time, and
        /// returns its view.
        /// </summary>
        public Matrix GetFreeCameraView(GameTime gameTime)
        {
            float deltaTime = (float)gameTime.ElapsedGameTime.TotalSeconds;

            freeCameraRotation.Y -= _InputSources.TurnAmount * deltaTime;
            freeCameraRotation.X += _InputSources.LookUpDownAmount * deltaTime;
            Matrix rotation = Matrix.CreateFromYawPitchRoll(freeCameraRotation.Y, freeCameraRotation.X, 0);

            Vector3 move = new Vector3(_InputSources.MoveAmount.X, 0, -_InputSources.MoveAmount.Y);
            freeCameraPosition += Vector3.Transform(move, rotation) * (freeCameraSpeed * deltaTime);

            return Matrix.CreateLookAt(freeCameraPosition, freeCameraPosition + rotation.Forward, Vector3.Up);
        }
    }
}
