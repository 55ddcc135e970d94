using BraveTo.SunBurn.Framework.Core;
using BraveTo.SunBurn.Framework.Graphics;
using BraveTo.SunBurn.Framework.Graphics.Sprites;
using BraveTo.SunBurn.Framework.Primitives;

namespace GameLibrary
{
    /// <summary>
    /// A pop-up message over the current screen; Ok or Back closes it.
    /// </summary>
    class OkScreen : UIScreen
    {
        private string message;
        private Font font;

        Vector2 messagePosition = new Vector2(200, 330);
        Vector2 aBtnPosition = new Vector2(500, 590);
        Vector2 okTxtPosition = new Vector2(570, 580);

        public OkScreen(string message, Font font)
        {
            this.message = message;
            this.font = font;

            // We need this so that we can see behind the message.
            IsPopup = true;
        }

        public override void HandleInput()
        {
            if (UI_InputManager.IsActionTriggered(UI_InputManager.Action.Ok) ||
                UI_InputManager.IsActionTriggered(UI_InputManager.Action.Back))
            {
                ExitScreen();
            }
        }

        public override void Draw(GameTime gameTime)
        {
            SpriteBatch spriteBatch = ScreenManager.SpriteBatch;
            spriteBatch.Begin(SpriteSortMode.Deferred, BlendState.NonPremultiplied);
            spriteBatch.Draw(AssetLibrary.Background, Vector2.Zero, AssetLibrary.BGScale, 0, Vector2.Zero, AssetLibrary.BGColor, 1f, null, false);

            // The outline goes first so the white text sits on top of it.
            Fonts.DrawTextOutline(spriteBatch, font, message, messagePosition, Color.Black, 1f, 3);
            spriteBatch.DrawText(font, message, messagePosition, Color.White);

            spriteBatch.Draw(MainMenuScreen.AButton, aBtnPosition, Color.White);
            Fonts.DrawTextOutline(spriteBatch, Fonts.Orion36, "Ok", okTxtPosition, Color.Black, 1f, 3);
            spriteBatch.DrawText(Fonts.Orion36, "Ok", okTxtPosition, Color.White);
            spriteBatch.End();
        }
    }
}
