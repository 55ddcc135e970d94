// Stand-in for SunBurn's Texture2D (BraveTo.SunBurn.Framework.Graphics.Textures). No texture file
// is read here: a texture is either the blank 1x1 white placeholder that ContentDatabase makes for
// a missing asset (its MonoGame texture is made once a device exists) or a font's glyph atlas,
// which only FontStashSharp draws from.
using System;
using System.Collections.Generic;
using BraveTo.SunBurn.Framework.Graphics.Effects;
using Xna = Microsoft.Xna.Framework.Graphics;

namespace BraveTo.SunBurn.Framework.Graphics.Textures
{
    public class Texture2D
    {
        private readonly bool white;
        private readonly Dictionary<Type, Effect> effects = new Dictionary<Type, Effect>();
        private Xna.Texture2D xna;

        private Texture2D(int width, int height, bool white)
        {
            Width = width;
            Height = height;
            this.white = white;
        }

        internal static Texture2D CreateWhite()
        {
            return new Texture2D(1, 1, true);
        }

        /// <summary>
        /// A texture that only stands for an atlas drawn from elsewhere (a font's glyphs).
        /// </summary>
        internal static Texture2D CreateAtlas(int width, int height)
        {
            return new Texture2D(width, height, false);
        }

        public int Width { get; private set; }

        public int Height { get; private set; }

        /// <summary>
        /// The effect of type T for drawing this texture, made on first request and kept.
        /// </summary>
        public T GetEffect<T>() where T : Effect
        {
            Effect effect;
            if (!effects.TryGetValue(typeof(T), out effect))
            {
                effect = (Effect)Activator.CreateInstance(typeof(T));
                effects[typeof(T)] = effect;
            }
            return (T)effect;
        }

        /// <summary>
        /// The MonoGame texture to draw on the given device, or null when this texture has none.
        /// </summary>
        internal Xna.Texture2D GetXnaTexture(Xna.GraphicsDevice device)
        {
            if (xna != null && xna.GraphicsDevice != device)
                xna = null;
            if (xna == null && white)
            {
                xna = new Xna.Texture2D(device, 1, 1);
                xna.SetData(new[] { Microsoft.Xna.Framework.Color.White });
            }
            return xna;
        }
    }
}
