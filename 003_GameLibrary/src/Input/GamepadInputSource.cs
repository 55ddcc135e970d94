/*
 * Fills the base input fields from one player's gamepad whenever the base class asks for movement.
 * The left stick drives movement, the right stick drives turning and looking up or down, the A, C
 * and B buttons set jump, acquire and use, and the triggers step through items. If there is no
 * state for the player, this method writes nothing.
 */
using BraveTo.SunBurn.Framework.Core;

namespace GameLibrary.Input
{
    public class GamepadInputSource : BaseInputSource
    {
        /// <summary>
        /// Player number passed to GetByPlayerNumber on every read; it is not checked here.
        /// </summary>
        private int _PlayerNumber;

        public GamepadInputSource(int playernumber)
        {
            _PlayerNumber = playernumber;
        }

        protected override void CalculateMovement()
        {
            //Read the thumb sticks
            if (Platform.Instance.InputDevice.GamePadStates.GetByPlayerNumber(_PlayerNumber) != null)
            {
                _MoveAmount.X = Platform.Instance.InputDevice.GamePadStates.GetByPlayerNumber(_PlayerNumber).LeftThumbStick.X;
                _MoveAmount.Y = Platform.Instance.InputDevice.GamePadStates.GetByPlayerNumber(_PlayerNumber).LeftThumbStick.Y;

                _TurnAmount = Platform.Instance.InputDevice.GamePadStates.GetByPlayerNumber(_PlayerNumber).RightThumbStick.X;
                _LookUpDownAmount = Platform.Instance.InputDevice.GamePadStates.GetByPlayerNumber(_PlayerNumber).RightThumbStick.Y;

                _Jump = Platform.Instance.InputDevice.GamePadStates.GetByPlayerNumber(_PlayerNumber).AButtonPressed;
                _Aquire = Platform.Instance.InputDevice.GamePadStates.GetByPlayerNumber(_PlayerNumber).CButtonPressed;
                _UseItem = Platform.Instance.InputDevice.GamePadStates.GetByPlayerNumber(_PlayerNumber).BButtonPressed;

                // A trigger counts only above 0.15, so 0.1 gives false and 0.2 gives true; the
                // left trigger selects the next item and the right trigger the previous one.
                _NextItem = Platform.Instance.InputDevice.GamePadStates.GetByPlayerNumber(_PlayerNumber).LeftTrigger >
                            0.15f;
                _PreviousItem = Platform.Instance.InputDevice.GamePadStates.GetByPlayerNumber(_PlayerNumber).RightTrigger >
                                0.15f;
            }
        }
    }
}
