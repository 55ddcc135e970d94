/*
 * Turns the mouse's offset from the screen centre into turn and look amounts and recentres the
 * cursor after each sample. It does nothing while the editor is open.
 */
using BraveTo.SunBurn.Engine.Editor;
using BraveTo.SunBurn.Framework.Core;

namespace GameLibrary.Input
{
	public class MouseInputSource : BaseInputSource
	{
		private bool _FirstMouseSample = true;

		protected override void CalculateMovement()
		{
			var mouse = Platform.Instance.InputDevice.MouseState;

			if (SunBurnEditorClient.Instance.EditorOpen) return;

			// The first sample is skipped because the cursor has not yet been centred. For
			// example, NormalizedX 0.55 gives 0.05*40 = 2, which is the clamp limit, and
			// NormalizedY 0.55 gives -1.
			if (!_FirstMouseSample)
			{
				// read the x - y delta change in normalized mouse position.
				_TurnAmount = (mouse.NormalizedX - .5f)*40f;
				_LookUpDownAmount = (mouse.NormalizedY - .5f)*-20f;

				_TurnAmount = MathHelper.Clamp(_TurnAmount, -2, 2);
				_LookUpDownAmount = MathHelper.Clamp(_LookUpDownAmount, -1, 1);
			}

			mouse.SetPositionNormalized(.5f, .5f);
			_FirstMouseSample = false;
		}
	}
}
