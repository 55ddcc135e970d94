using System.Linq;
using BraveTo.SunBurn.Framework.Graphics;
using BraveTo.SunBurn.Framework.Graphics.Sprites;
using BraveTo.SunBurn.Framework.Graphics.Buffers.Formats;
using BraveTo.SunBurn.Framework.Graphics.Textures;
using BraveTo.SunBurn.Framework.Graphics.Effects;
using BraveTo.SunBurn.Framework.Primitives;

namespace GameLibrary
{
    /// <summary>
    /// Helpers that always take the SpriteEffect from the texture itself, so callers never pass an
    /// effect.
    /// </summary>
    public class SpriteBatch : SpriteImmediateRenderer<VertexPositionColorTexture>
    {
        /// <summary>
        /// Whole texture at position. The last flag is false, unlike the direct base call on the
        /// controls screen, which passes true.
        /// </summary>
        public void Draw(Texture2D texture, Vector2 position, Color color)
        {

            // we default to using the default sprite effect.
            base.Draw(texture.GetEffect<SpriteEffect>(), texture, position, color, false);
        }

        /// <summary>
        /// Queues a sprite for drawing in the texture atlas with additional drawing options.
        /// </summary>
        /// <param name="texture">The atlas texture containing the source sprite.</param>
        /// <param name="position">The drawing location on screen for the sprite.</param>
        /// <param name="scale">The X (width) and Y (height) scale factors for the sprite.</param>
        /// <param name="rotation">The angle, in radians, to rotate the sprite around its center.</param>
        /// <param name="origin">Center of the rotation or flip.</param>
        /// <param name="color">The color tint to apply to the sprite.</param>
        /// <param name="layerDepth">Layer depth for sorting within the same sprite map layer.</param>
        /// <param name="sourceRectangle">Source rectangle specifying the texture area for the sprite.</param>
        /// <param name="flipHorizontally">Optional horizontal flip for singular sprites.</param>
        public void Draw(Texture2D texture, Vector2 position,
            Vector2 scale, float rotation, Vector2 origin,
            Color color, float layerDepth, Rectangle? sourceRectangle, bool flipHorizontally)
        {

            // Centre-origin and vertical flip are always false here; only the horizontal flip and
            // the source rectangle come from the caller.
            base.Draw(texture.GetEffect<SpriteEffect>(), texture, position,
                scale, rotation, origin, color, layerDepth, sourceRectangle, false, flipHorizontally, false);
        }

        /// <summary>
        /// Queues a sprite for drawing in the texture atlas with additional drawing options.
        /// </summary>
        /// <param name="texture">The atlas texture containing the source sprite.</param>
        /// <param name="position">The drawing location on screen for the sprite.</param>
        /// <param name="scale">The X (width) and Y (height) scale factors for the sprite.</param>
        /// <param name="rotation">The angle, in radians, to rotate the sprite around its center.</param>
        /// <param name="origin">Center of the rotation or flip.</param>
        /// <param name="color">The color tint to apply to the sprite.</param>
        /// <param name="layerDepth">Layer depth for sorting within the same sprite map layer.</param>
        /// <param name="centerOrigin">Optional center origin flag for singular sprites.</param>
        /// <param name="flipHorizontal">Optional horizontal flip for singular sprites.</param>
        /// <param name="flipVertical">Optional vertical flip for singular sprites.</param> 
        /// <remarks>
        /// If centerOrigin is true, the sprite will be drawn centered at the specified position. If this value
        /// is false and no origin is specified, sprites will be drawn using their top left coordinate as the position.
        /// To compute locations for centered sprites, simply apply half the scale factor as an offset from the 
        /// desired location.
        /// Not thread safe.
        /// </remarks>
        public void Draw(Texture2D texture, Vector2 position, Vector2 scale,
            float rotation, Vector2 origin, Color color,
            float layerDepth, bool centerOrigin, bool flipHorizontal, bool flipVertical)
        {

            // Source rectangle is null, so the whole texture is used. The remaining flags pass
            // through in base order: centre origin, horizontal, vertical.
            base.Draw(texture.GetEffect<SpriteEffect>(), texture, position, scale, rotation, origin, color, layerDepth, null, centerOrigin, flipHorizontal, flipVertical);
        }

        public void DrawText(Font font, string text, Vector2 position, Color color)
        {

            // Text is unscaled and unrotated, using the SpriteEffect of the font's own texture.
            base.DrawText(font, font.Texture.GetEffect<SpriteEffect>(), text, position, color, Vector2.One, 0f);
        }

        public void DrawText(Font font, string text, Vector2 position, Color color, float scale)
        {

            // One factor is applied to both axes; 1.5 becomes (1.5, 1.5).
            base.DrawText(font, font.Texture.GetEffect<SpriteEffect>(), text, position, color, new Vector2(scale, scale), 0f);
        }
    }
}
