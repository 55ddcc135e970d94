using BraveTo.SunBurn.Framework.Content;
using BraveTo.SunBurn.Framework.Graphics.Sprites;
using BraveTo.SunBurn.Framework.Primitives;

namespace GameLibrary
{
    /// <summary>
    /// The game's fonts, null until LoadContent runs, and outline helpers. The outline helpers draw
    /// only the outline; callers draw the text over it.
    /// </summary>
    public static class Fonts
    {
        public static Font ClearFont24;
        public static Font Orion18;
        public static Font Orion24;
        public static Font Orion36;
        public static Font Orion72;

        public static Color TitleColor = new Color(255, 255, 255, 255);

        /// <summary>
        /// The text is drawn once per direction, each copy moved by thickness pixels.
        /// </summary>
        private static Vector2[] outlineDirections = new Vector2[] {
            new Vector2(-1, -1), new Vector2(0, -1), new Vector2(1, -1),
            new Vector2(-1, 0), new Vector2(1, 0),
            new Vector2(-1, 1), new Vector2(0, 1), new Vector2(1, 1)
        };

        public static void LoadContent(ContentDatabase content)
        {
            ClearFont24 = content.Load<Font>("Fonts\\ClearFont24");
            Orion18 = content.Load<Font>("Fonts\\Orion18");
            Orion24 = content.Load<Font>("Fonts\\Orion24");
            Orion36 = content.Load<Font>("Fonts\\Orion36");
            Orion72 = content.Load<Font>("Fonts\\Orion72");
        }

        public static void DrawTextOutline(SpriteBatch spriteBatch, Font font, string text, Vector2 position, Color color, float scale, float thickness)
        {
            foreach (Vector2 direction in outlineDirections)
            {
                Vector2 offset = new Vector2(direction.X * thickness, direction.Y * thickness);
                spriteBatch.DrawText(font, text, position + offset, color, scale);
            }
        }

        public static void DrawCenteredTextOutline(SpriteBatch spriteBatch, Font font, string text, Vector2 position, Color color, float scale, float thickness)
        {
            DrawTextOutline(spriteBatch, font, text, Centered(font, text, position, scale), color, scale, thickness);
        }

        public static void DrawCenteredText(SpriteBatch spriteBatch, Font font, string text, Vector2 position, Color color, float scale)
        {
            spriteBatch.DrawText(font, text, Centered(font, text, position, scale), color, scale);
        }

        /// <summary>
        /// Where text of this size starts so that its centre falls on position.
        /// </summary>
        private static Vector2 Centered(Font font, string text, Vector2 position, float scale)
        {
            Vector2 size = font.CalculateSize(text, new Vector2(scale, scale));
            return new Vector2(position.X - size.X / 2, position.Y - size.Y / 2);
        }
    }
}
