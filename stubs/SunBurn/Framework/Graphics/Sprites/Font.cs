// Stand-in for SunBurn's Font (BraveTo.SunBurn.Framework.Graphics.Sprites). The game's fonts are not
// shipped: every font measures and draws with Debian's DejaVu Sans (package fonts-dejavu-core)
// through FontStashSharp, at one size for all fonts, scaled by the caller's scale. Measuring needs
// no graphics device.
using System.IO;
using BraveTo.SunBurn.Framework.Graphics.Textures;
using BraveTo.SunBurn.Framework.Primitives;
using FontStashSharp;

namespace BraveTo.SunBurn.Framework.Graphics.Sprites
{
    public class Font
    {
        private const string FontFile = "/usr/share/fonts/truetype/dejavu/DejaVuSans.ttf";
        private const int PixelSize = 32;

        private static FontSystem fontSystem;

        private readonly DynamicSpriteFont font;

        internal Font()
        {
            font = FontSystem.GetFont(PixelSize);
            Texture = Texture2D.CreateAtlas(FontSystem.TextureWidth, FontSystem.TextureHeight);
        }

        private static FontSystem FontSystem
        {
            get
            {
                if (fontSystem == null)
                {
                    if (!File.Exists(FontFile))
                        throw new FileNotFoundException("DejaVu Sans is missing; install the Debian package fonts-dejavu-core.", FontFile);
                    FontSystem system = new FontSystem();
                    system.AddFont(File.ReadAllBytes(FontFile));
                    fontSystem = system;
                }
                return fontSystem;
            }
        }

        /// <summary>
        /// Distance in pixels from one line of text to the next, unscaled.
        /// </summary>
        public int LineSpacing
        {
            get { return font.LineHeight; }
        }

        /// <summary>
        /// The glyph atlas. Its size is FontStashSharp's atlas size; only FontStashSharp draws from it.
        /// </summary>
        public Texture2D Texture { get; private set; }

        public Vector2 CalculateSize(string text, Vector2 scale)
        {
            return Vector2.FromXna(font.MeasureString(text ?? string.Empty, scale.ToXna()));
        }

        internal void Draw(Microsoft.Xna.Framework.Graphics.SpriteBatch batch, string text, Vector2 position, Color color, Vector2 scale, float rotation)
        {
            font.DrawText(batch, text ?? string.Empty, position.ToXna(), color.ToXna(), rotation,
                Microsoft.Xna.Framework.Vector2.Zero, scale.ToXna());
        }
    }
}
