/*
 * Maps keyboard keys into the base input fields. WASD, the number pad or the arrow keys move, Q/E
 * or NumPad7/9 turn, and Page Up/Down look. Single keys set jump, acquire, use and item switching.
 */
using BraveTo.SunBurn.Framework.Core;
using BraveTo.SunBurn.Framework.Input;

namespace GameLibrary.Input
{
	public class KeyboardInputSource : BaseInputSource
	{
		protected override void CalculateMovement()
		{
			KeyboardState state = Platform.Instance.InputDevice.KeyboardState;

			//Read the keyboard
			if (state.KeyPressed(Keys.W) || state.KeyPressed(Keys.NumPad8) || state.KeyPressed(Keys.Up))
				_MoveAmount.Y += 1;
			// Opposing keys add and subtract on the same axis, so holding W and S together leaves
			// Y unchanged.
			if (state.KeyPressed(Keys.S) || state.KeyPressed(Keys.NumPad2) || state.KeyPressed(Keys.Down))
				_MoveAmount.Y -= 1;
			if (state.KeyPressed(Keys.A) || state.KeyPressed(Keys.NumPad4) || state.KeyPressed(Keys.Left))
				_MoveAmount.X -= 1;
			if (state.KeyPressed(Keys.D) || state.KeyPressed(Keys.NumPad6) || state.KeyPressed(Keys.Right))
				_MoveAmount.X += 1;

			if (state.KeyPressed(Keys.Q) || state.KeyPressed(Keys.NumPad7))
				_TurnAmount -= 1;

			if (state.KeyPressed(Keys.E) || state.KeyPressed(Keys.NumPad9))
				_TurnAmount += 1;

			if (state.KeyPressed(Keys.PageUp))
				_LookUpDownAmount += 1;

			if (state.KeyPressed(Keys.PageDown))
				_LookUpDownAmount -= 1;

			// Button fields are assigned outright rather than added to, so they hold only this
			// frame's key state.
			_Jump = state.KeyPressed(Keys.Space);

			_Aquire = state.KeyPressed(Keys.X);
			_UseItem = state.KeyPressed(Keys.U);

			_NextItem = state.KeyPressed(Keys.N);
			_PreviousItem = state.KeyPressed(Keys.P);
		}
	}
}
