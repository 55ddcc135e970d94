/*
 * Shows a popup screen with the scaled background and a controls image, and closes itself when Ok,
 * Back or the gamepad left trigger fires. HandleInput only exits the screen, while Draw repaints
 * the whole frame inside one sprite batch.
 */
using Microsoft.Xna.Framework.Audio;
using BraveTo.SunBurn.Framework.Core;
using BraveTo.SunBurn.Framework.Graphics;
using BraveTo.SunBurn.Framework.Graphics.Effects;
using BraveTo.SunBurn.Framework.Graphics.Sprites;
using BraveTo.SunBurn.Framework.Graphics.Textures;
using BraveTo.SunBurn.Framework.Primitives;

namespace GameLibrary
{
    class ControlsScreen : UIScreen
    {

        #region Initialization
        public ControlsScreen()
            : base()
        {
            // we don't want to show the game logo
            DrawGameLogo = false;


            // this flags the screen as a popup window
            IsPopup = true;
        }
        #endregion
        #region Content Loading
        public override void LoadContent()
        {
        }
        #endregion

		public override void HandleInput()
		{
			// Any one of the three inputs is enough to close the screen, and the left trigger is
			// checked apart from the action mappings.
			if(UI_InputManager.IsActionTriggered(UI_InputManager.Action.Ok) || UI_InputManager.IsActionTriggered(UI_InputManager.Action.Back)
				|| UI_InputManager.IsGamePadLeftTriggerTriggered())
			{
                ExitScreen();
            }
		}

		public override void Draw(GameTime gameTime)
		{
			SpriteBatch spriteBatch = ScreenManager.SpriteBatch;

			// Clearing first means the background drawn next fills a fresh target instead of
			// blending over earlier content.
			Platform.Instance.GraphicsDevice.Clear(Color.TransparentBlack);
			spriteBatch.Begin(SpriteSortMode.Deferred, BlendState.NonPremultiplied);

            spriteBatch.Draw(AssetLibrary.Background, Vector2.Zero, AssetLibrary.BGScale, 0f, Vector2.Zero, AssetLibrary.BGColor, 1f, null, false);

            // This calls the base renderer directly with the texture's own SpriteEffect and passes
            // true as the last flag, where the SpriteBatch wrapper overloads pass false.
            spriteBatch.Draw(AssetLibrary.Controls.GetEffect<SpriteEffect>(),
                    AssetLibrary.Controls, GameProperties.ScreenCenterPoint,
                    Color.White,
                    true);

			spriteBatch.End();
		}

	}

}
