/*
 * A popup screen that shows credit and version text over the shared background and closes on Ok,
 * Back or the left trigger. Every Draw advances a ping-pong tween and feeds its value into the
 * scale of both the A-button sprite and the "Ok" label, so the two pulse together. Each string is
 * drawn twice at the same spot: a black outline pass, then a white fill on top.
 */
using BraveTo.SunBurn.Framework.Core;
using BraveTo.SunBurn.Framework.Content;
using BraveTo.SunBurn.Framework.Primitives;
using BraveTo.SunBurn.Framework.Graphics;
using BraveTo.SunBurn.Framework.Graphics.Sprites;
using GameLibrary.Axe;
using System;

namespace GameLibrary
{
    class CreditScreen : UIScreen
    {
        public static string creditsMain 
            = " Alex Sample     - Game Programming & Design \n" +
              "    Follow us!       @samplestudio \n\n";

        public static string creditsMusic =
            " Music by Example Sound Studio\n";

        public static string gameVersion = "  Avatar of the Dead Version: 1.1.1";

        public static Vector2 mainPos = new Vector2(200, 330);
        public static Vector2 musicPos = new Vector2(200, 410);
        public static Vector2 specialPos = new Vector2(200, 470);
        public static Vector2 versionPos = new Vector2(200, 530);
        //Button locations
        Vector2 aBtnPosition = new Vector2(500, 590);
        Vector2 okTxtPosition = new Vector2(570, 580);

        /// <summary>
        /// Drives the pulse of the A button and the "Ok" label, and Draw restarts it whenever it
        /// completes.
        /// </summary>
        Tween aButtonTween = new Tween(1, 1.1f, 1.2f, new Function(Function.PingPong));
        Vector2 AScale = new Vector2(1, 1);

        public CreditScreen()
        {
            //We need this so that we can see behind the menu.
            IsPopup = true;
        }

        public override void LoadContent()
        {
            ContentDatabase content = BaseGameProgram.Instance.ContentDatabase;
        }

        public override void HandleInput()
        {
            // Any one of the three inputs closes the screen. This screen never changes
            // TransitionOffTime, so it stays at the UIScreen default of zero, and ExitScreen
            // removes the screen from the manager at once instead of fading it out.
            if (UI_InputManager.IsActionTriggered(UI_InputManager.Action.Ok) ||
                 UI_InputManager.IsActionTriggered(UI_InputManager.Action.Back) ||
                 UI_InputManager.IsGamePadLeftTriggerTriggered())
            {
                ExitScreen();
            }
        }

        public override void Draw(GameTime gameTime)
        {
            //Update tween animation.
            aButtonTween.Update(gameTime);
            // Restarting on completion makes the pulse loop for as long as the screen is drawn.
            if (aButtonTween.IsComplete())
                aButtonTween.Reset();
            // Both axes take the same value, so the button grows and shrinks evenly without
            // stretching.
            AScale.X = aButtonTween.Value;
            AScale.Y = aButtonTween.Value;

            SpriteBatch spriteBatch = ScreenManager.SpriteBatch;
            Platform.Instance.GraphicsDevice.Clear(Color.TransparentBlack);
            spriteBatch.Begin(SpriteSortMode.Deferred,BlendState.NonPremultiplied);
            // In deferred mode, sprites render in the order they are submitted, so drawing the
            // background first keeps all the text above it.
            spriteBatch.Draw(AssetLibrary.Background, Vector2.Zero, AssetLibrary.BGScale, 0, Vector2.Zero, AssetLibrary.BGColor, 1f, null, false);

            //Draw credits as text.
            Fonts.DrawTextOutline(spriteBatch, Fonts.Orion18, creditsMain, mainPos, Color.Black, 1f, 4);
            // The fill has to come after the outline; in the reverse order the black pass would
            // cover the white text.
            spriteBatch.DrawText(Fonts.Orion18, creditsMain, mainPos, Color.White);

            Fonts.DrawTextOutline(spriteBatch, Fonts.Orion18, creditsMusic, musicPos, Color.Black, 1f, 4);
            spriteBatch.DrawText(Fonts.Orion18, creditsMusic, musicPos, Color.White);

            Fonts.DrawTextOutline(spriteBatch, Fonts.Orion18, gameVersion, versionPos, Color.Black, 1f, 4);
            spriteBatch.DrawText(Fonts.Orion18, gameVersion, versionPos, Color.White);

            //Draw A Button
            spriteBatch.Draw(MainMenuScreen.AButton,
                     aBtnPosition,
                     AScale, 0f,
                     Vector2.Zero, Color.White, 1f, null, false);
            // The label's scale uses the same tween value as the button sprite, so the text pulses
            // in step with it.
            Fonts.DrawTextOutline(spriteBatch, Fonts.Orion36, "Ok", okTxtPosition, Color.Black, aButtonTween.Value, 3f);
            spriteBatch.DrawText(Fonts.Orion36, "Ok", okTxtPosition, Color.White, aButtonTween.Value);

            spriteBatch.End();
        }
    }
}
