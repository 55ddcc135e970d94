/*
 * Turns the controlling player's keyboard and pad into menu actions that fire once per press.
 * Update must run once per frame before any check: it moves the current keyboard and pad snapshots
 * into the last ones and reads fresh ones from the platform input device. Every query asks one
 * condition of both snapshots and is true when it holds now but did not hold last frame. Actions
 * join arrow, Enter and Escape keys with the D-pad, the left stick and the A and B buttons.
 */
using BraveTo.SunBurn.Framework.Core;
using BraveTo.SunBurn.Framework.Input;
using PlayerIndex = Microsoft.Xna.Framework.PlayerIndex;
using XnaKeys = Microsoft.Xna.Framework.Input.Keys;

namespace GameLibrary
{
    /// <summary>
    /// Menu input. Update keeps this frame's and last frame's input snapshots, so every check
    /// here is true only on the frame a key or button goes down. The pad read is the controlling
    /// player's.
    /// </summary>
    public static class UI_InputManager
    {
        public enum Action
        {
            CursorUp,
            CursorDown,
            CursorLeft,
            CursorRight,
            Ok,
            Back
        }

        /// <summary>
        /// Stick and trigger values count as pressed past this amount.
        /// </summary>
        private const float PRESS_THRESHOLD = 0.5f;

        /// <summary>
        /// Read on each Update. After a change, the next Update compares the new player's pad
        /// against the old player's last snapshot, so a button held on the new pad can fire once.
        /// </summary>
        public static PlayerIndex controllingPlayer = PlayerIndex.One;

        /// <summary>
        /// Both snapshots stay null until Update has run twice. After the first Update only the
        /// last ones are null, so any key already held then counts as triggered.
        /// </summary>
        private static KeyboardState keyboard, lastKeyboard;
        private static GamePadState gamePad, lastGamePad;

        public static void setControllingPlayer(PlayerIndex playerIndex)
        {
            controllingPlayer = playerIndex;
        }

        public static void Update(GameTime gameTime)
        {
            InputDevice input = Platform.Instance.InputDevice;
            // Shifting before reading matters: if the new state were read first, last and current
            // would be the same snapshot and nothing could trigger.
            lastKeyboard = keyboard;
            lastGamePad = gamePad;
            keyboard = input.KeyboardState;
            gamePad = input.GamePadStates.GetByPlayerNumber((int)controllingPlayer);
        }

        /// <summary>
        /// The enum cast keeps the numeric key code, so a key maps only where both enums give it
        /// the same value.
        /// </summary>
        public static bool IsKeyTriggered(XnaKeys key)
        {
            return IsKeyTriggered((Keys)key);
        }

        public static bool IsActionTriggered(Action action)
        {
            switch (action)
            {
                case Action.CursorUp:
                    // Each condition joins the D-pad and the stick, so pushing the stick while the
                    // D-pad is already held up does not fire again. A stick going from 0.3 to 0.7
                    // fires once, and holding it at 0.7 does not repeat.
                    return IsKeyTriggered(Keys.Up) || IsPadTriggered(p => p.DPad.Y > PRESS_THRESHOLD || p.LeftThumbStick.Y > PRESS_THRESHOLD);
                case Action.CursorDown:
                    return IsKeyTriggered(Keys.Down) || IsPadTriggered(p => p.DPad.Y < -PRESS_THRESHOLD || p.LeftThumbStick.Y < -PRESS_THRESHOLD);
                case Action.CursorLeft:
                    return IsKeyTriggered(Keys.Left) || IsPadTriggered(p => p.DPad.X < -PRESS_THRESHOLD || p.LeftThumbStick.X < -PRESS_THRESHOLD);
                case Action.CursorRight:
                    return IsKeyTriggered(Keys.Right) || IsPadTriggered(p => p.DPad.X > PRESS_THRESHOLD || p.LeftThumbStick.X > PRESS_THRESHOLD);
                case Action.Ok:
                    return IsKeyTriggered(Keys.Enter) || IsGamePadATriggered();
                case Action.Back:
                    return IsKeyTriggered(Keys.Escape) || IsGamePadBTriggered();
                // Values that are not named in Action, such as a cast integer, never trigger.
                default:
                    return false;
            }
        }

        public static bool IsGamePadATriggered()
        {
            return IsPadTriggered(p => p.AButtonPressed);
        }

        public static bool IsGamePadBTriggered()
        {
            return IsPadTriggered(p => p.BButtonPressed);
        }

        public static bool IsGamePadXTriggered()
        {
            return IsPadTriggered(p => p.CButtonPressed);
        }

        public static bool IsGamePadYTriggered()
        {
            return IsPadTriggered(p => p.DButtonPressed);
        }

        public static bool IsGamePadStartTriggered()
        {
            return IsPadTriggered(p => p.StartButtonPressed);
        }

        public static bool IsGamePadBackTriggered()
        {
            return IsPadTriggered(p => p.BackButtonPressed);
        }

        /// <summary>
        /// The value must pass from 0.5 or below to above 0.5. Exactly 0.5 does not count as
        /// pressed.
        /// </summary>
        public static bool IsGamePadLeftTriggerTriggered()
        {
            return IsPadTriggered(p => p.LeftTrigger > PRESS_THRESHOLD);
        }

        public static bool IsGamePadRightTriggerTriggered()
        {
            return IsPadTriggered(p => p.RightTrigger > PRESS_THRESHOLD);
        }

        private static bool IsKeyTriggered(Keys key)
        {
            // A missing last snapshot counts as not pressed, so only a missing current snapshot
            // blocks a press.
            return keyboard != null && keyboard.KeyPressed(key)
                && !(lastKeyboard != null && lastKeyboard.KeyPressed(key));
        }

        /// <summary>
        /// A pad that is not connected presses nothing.
        /// </summary>
        private static bool IsPadTriggered(System.Func<GamePadState, bool> pressed)
        {
            return gamePad != null && pressed(gamePad)
                && !(lastGamePad != null && pressed(lastGamePad));
        }
    }
}
