/*
 * Runs a two-state pause screen driven by gamepad input: Update acts on triggered buttons, and
 * Draw renders the screen for whichever state is current. In the pause state, X moves to a quit
 * confirmation, A cycles the lighting setting, and B or Back unpauses the main game screen. In the
 * confirmation state, A plays a sound and resets to the main menu, while B or Back plays the same
 * sound and returns to the pause state. Draw reads the same state field that Update changes, and
 * it begins and ends its own sprite batch on each call.
 */
using GameLibrary.Axe.Audio;
using BraveTo.SunBurn.Framework.Core;
using BraveTo.SunBurn.Framework.Graphics;
using BraveTo.SunBurn.Framework.Graphics.Sprites;
using BraveTo.SunBurn.Framework.Primitives;

namespace GameLibrary
{
    public class PauseMenu
    {
        /// <summary>
        /// Label positions in screen pixels; the button icon positions below are derived from them.
        /// </summary>
        private static Vector2 ConfirmQuitPos = new Vector2(300, 460);
        private static Vector2 ConfirmBackPos = new Vector2(900, 460);

        private static Vector2 PauseQuitPos   = new Vector2(300, 540);
        private static Vector2 PauseBackPos   = new Vector2(900, 540);
        private static Vector2 PauseLightSettingPos = new Vector2(300, 595);

        PauseMenuState pauseMenuState = PauseMenuState.PauseMenu;
        SpriteBatch sb = new SpriteBatch();
        Vector2 pausedPos = new Vector2(550, 120);
        Vector2 quitPos = new Vector2(140, 160);

        /// <summary>
        /// Each button icon sits 60 pixels left of its label and 4 pixels above it, so
        /// ConfirmQuitPos (300, 460) puts the A icon at (240, 456).
        /// </summary>
        Vector2 AButtonConfirmPos       = new Vector2(-60 + ConfirmQuitPos.X, ConfirmQuitPos.Y - 4);
        Vector2 BButtonConfirmPos       = new Vector2(-60 + ConfirmBackPos.X, ConfirmBackPos.Y - 4);
        Vector2 XButtonPausePos         = new Vector2(-60 + PauseQuitPos.X,   PauseQuitPos.Y - 4);
        Vector2 BButtonPausePos         = new Vector2(-60 + PauseBackPos.X,   PauseBackPos.Y - 4);
        Vector2 AButtonLightSettingPos  = new Vector2(-60 + PauseLightSettingPos.X, PauseLightSettingPos.Y - 4);

        Vector2 controlScale = new Vector2(.75f, .75f);

        public enum PauseMenuState
        {
            PauseMenu,
            QuitAreYouSure
        }

        public PauseMenu()
        {

        }

        public void Update(GameTime gameTime)
        {
            if (pauseMenuState == PauseMenuState.PauseMenu)
            {
                if (UI_InputManager.IsGamePadXTriggered()) //Quit
                {
                    pauseMenuState = PauseMenuState.QuitAreYouSure;
                }
                else if (UI_InputManager.IsGamePadATriggered()) // Light setting
                {
                    // The label in Draw reads the current setting each frame, so this change
                    // shows on the next draw.
                    GlobalOptionsScreen.LightingChangeSelected();
                }
                else if (UI_InputManager.IsGamePadBTriggered() || UI_InputManager.IsGamePadBackTriggered()) // Back to game, unpause
                {
                    // Only the main game screen's flag is cleared; pauseMenuState stays PauseMenu,
                    // so the next pause opens on these options.
                    BaseGameProgram.Instance.mainGameScreen.Paused = false;
                }

            }
            else if (pauseMenuState == PauseMenuState.QuitAreYouSure)
            {
                if (UI_InputManager.IsGamePadATriggered()) // Yes quit
                {
                    AudioManager.Play(GameAudio.MenuSelect, AudioCategory.Game);
                    BaseGameProgram.Instance.ResetToMainMenu();
                    // Resetting the state means a later pause opens on the pause options rather
                    // than on this confirmation.
                    pauseMenuState = PauseMenuState.PauseMenu;
                }
                // This is not chained to the A check with else, so if A and B both trigger in one
                // frame, both branches run.
                if (UI_InputManager.IsGamePadBTriggered() || UI_InputManager.IsGamePadBackTriggered()) // No back
                {
                    AudioManager.Play(GameAudio.MenuSelect, AudioCategory.Game);
                    pauseMenuState = PauseMenuState.PauseMenu;
                }
            }
        }

        public void Draw(GameTime gameTime)
        {
            // The background is drawn first in the batch, before any text or icons for either
            // state.
            sb.Begin(SpriteSortMode.Deferred, BlendState.NonPremultiplied);
            sb.Draw(AssetLibrary.Background, Vector2.Zero, AssetLibrary.BGScale, 0f, Vector2.Zero, AssetLibrary.BGColor, 1f, null, false);
            if (pauseMenuState == PauseMenuState.QuitAreYouSure)
            {
                sb.DrawText(Fonts.Orion72, "Quit? Are you sure?", quitPos, Color.White, 1f);
                sb.DrawText(Fonts.Orion24, "No, Go Back", ConfirmBackPos, Color.White, 1f);
                sb.DrawText(Fonts.Orion24, "Yes, Quit", ConfirmQuitPos, Color.White, 1f);

                sb.Draw(MainMenuScreen.AButton, AButtonConfirmPos, Color.White);
                sb.Draw(MainMenuScreen.BButton, BButtonConfirmPos, Color.White);
            }
            else
            {
                sb.DrawText(Fonts.Orion36, "Paused", pausedPos, Color.White, 1f);

                // The controls image is drawn at the screen centre, using controlScale (0.75 on
                // each axis).
                sb.Draw(AssetLibrary.Controls, GameProperties.ScreenCenterPoint, controlScale, 0, Vector2.Zero, Color.White, 0, true, false, false);

                sb.DrawText(Fonts.Orion24, "Go Back",     PauseBackPos, Color.White, 1f);
                sb.DrawText(Fonts.Orion24, "Quit Game",   PauseQuitPos, Color.White, 1f);
                sb.DrawText(Fonts.Orion24, "Light Setting: " + BaseGameProgram.Instance.lightSetting.Current().name, PauseLightSettingPos, Color.White, 1f);
                sb.Draw(MainMenuScreen.XButton, XButtonPausePos, Color.White);
                sb.Draw(MainMenuScreen.BButton, BButtonPausePos, Color.White);
                sb.Draw(MainMenuScreen.AButton, AButtonLightSettingPos, Color.White);
            }
            sb.End();
        }
    }

}
