// Stand-in for SunBurn's SpriteImmediateRenderer (BraveTo.SunBurn.Framework.Graphics.Sprites):
// screen-space sprites and text, drawn by a MonoGame SpriteBatch that is made once a device exists.
// Draws between Begin and End are kept and drawn at End(); without a device (tests) nothing is kept
// or drawn. End(Matrix) places the batch in the 3D world, which belongs to SunBurn's renderer: it
// draws nothing here. Both sort modes draw in the order given.
using System;
using System.Collections.Generic;
using BraveTo.SunBurn.Framework.Core;
using BraveTo.SunBurn.Framework.Graphics.Effects;
using BraveTo.SunBurn.Framework.Graphics.Textures;
using BraveTo.SunBurn.Framework.Primitives;
using Xna = Microsoft.Xna.Framework;
using XnaGraphics = Microsoft.Xna.Framework.Graphics;

namespace BraveTo.SunBurn.Framework.Graphics.Sprites
{
    public class SpriteImmediateRenderer<TVertex> where TVertex : struct
    {
        private readonly List<Action<XnaGraphics.SpriteBatch>> queued = new List<Action<XnaGraphics.SpriteBatch>>();
        private XnaGraphics.SpriteBatch batch;
        private BlendState blendState;
        private SamplerState samplerState;
        private DepthStencilState depthStencilState;
        private RasterizerState rasterizerState;

        public SpriteImmediateRenderer()
        {
        }

        private static XnaGraphics.GraphicsDevice Device
        {
            get { return Platform.Instance == null ? null : Platform.Instance.GraphicsDevice.XnaDevice; }
        }

        public void Begin()
        {
            Begin(SpriteSortMode.Deferred, null, null, null, null);
        }

        public void Begin(SpriteSortMode sortMode)
        {
            Begin(sortMode, null, null, null, null);
        }

        public void Begin(SpriteSortMode sortMode, BlendState blendState)
        {
            Begin(sortMode, blendState, null, null, null);
        }

        /// <summary>
        /// A null state leaves MonoGame's sprite default (alpha blend, linear clamp, no depth,
        /// counter-clockwise culling).
        /// </summary>
        public void Begin(SpriteSortMode sortMode, BlendState blendState, SamplerState samplerState, DepthStencilState depthStencilState, RasterizerState rasterizerState)
        {
            this.blendState = blendState;
            this.samplerState = samplerState;
            this.depthStencilState = depthStencilState;
            this.rasterizerState = rasterizerState;
            queued.Clear();
        }

        public void Draw(Effect effect, Texture2D texture, Vector2 position, Color color, bool centerOrigin)
        {
            Draw(effect, texture, position, Vector2.One, 0f, Vector2.Zero, color, 0f, null, centerOrigin, false, false);
        }

        /// <summary>
        /// Scale multiplies the texture's size; origin is in texture pixels; centerOrigin replaces it
        /// with the middle of the drawn area.
        /// </summary>
        public void Draw(Effect effect, Texture2D texture, Vector2 position, Vector2 scale, float rotation, Vector2 origin,
            Color color, float layerDepth, Rectangle? sourceRectangle, bool centerOrigin, bool flipHorizontal, bool flipVertical)
        {
            if (Device == null || texture == null)
                return;
            queued.Add(delegate(XnaGraphics.SpriteBatch b)
            {
                XnaGraphics.Texture2D xnaTexture = texture.GetXnaTexture(b.GraphicsDevice);
                if (xnaTexture == null)
                    return;
                Xna.Rectangle? source = null;
                if (sourceRectangle.HasValue)
                    source = sourceRectangle.Value.ToXna();
                Xna.Vector2 xnaOrigin = origin.ToXna();
                if (centerOrigin)
                {
                    Xna.Rectangle area = source ?? xnaTexture.Bounds;
                    xnaOrigin = new Xna.Vector2(area.Width / 2f, area.Height / 2f);
                }
                XnaGraphics.SpriteEffects flip = XnaGraphics.SpriteEffects.None;
                if (flipHorizontal)
                    flip |= XnaGraphics.SpriteEffects.FlipHorizontally;
                if (flipVertical)
                    flip |= XnaGraphics.SpriteEffects.FlipVertically;
                b.Draw(xnaTexture, position.ToXna(), source, color.ToXna(), rotation, xnaOrigin, scale.ToXna(), flip, layerDepth);
            });
        }

        public void Draw(Texture2D texture, Vector2 position, Vector2 scale)
        {
            Draw(null, texture, position, scale, 0f, Vector2.Zero, Color.White, 0f, null, false, false, false);
        }

        public void Draw(Texture2D texture, Vector2 position, Vector2 scale, float rotation, Vector2 origin, Color color)
        {
            Draw(null, texture, position, scale, rotation, origin, color, 0f, null, false, false, false);
        }

        public void Draw(Texture2D texture, Vector2 position, Vector2 scale, float rotation, Vector2 origin, Color color,
            float layerDepth, Rectangle sourceRectangle)
        {
            Draw(null, texture, position, scale, rotation, origin, color, layerDepth, sourceRectangle, false, false, false);
        }

        /// <summary>
        /// Position is the top left of the text; scale multiplies the font's size.
        /// </summary>
        public void DrawText(Font font, Effect effect, string text, Vector2 position, Color color, Vector2 scale, float rotation)
        {
            if (Device == null || font == null)
                return;
            queued.Add(delegate(XnaGraphics.SpriteBatch b) { font.Draw(b, text, position, color, scale, rotation); });
        }

        public void End()
        {
            XnaGraphics.GraphicsDevice device = Device;
            if (device != null && queued.Count > 0)
            {
                if (batch == null || batch.GraphicsDevice != device)
                    batch = new XnaGraphics.SpriteBatch(device);
                batch.Begin(XnaGraphics.SpriteSortMode.Deferred,
                    blendState == null ? null : blendState.XnaState,
                    samplerState == null ? null : samplerState.XnaState,
                    depthStencilState == null ? null : depthStencilState.XnaState,
                    rasterizerState == null ? null : rasterizerState.XnaState);
                foreach (Action<XnaGraphics.SpriteBatch> draw in queued)
                    draw(batch);
                batch.End();
            }
            queued.Clear();
        }

        /// <summary>
        /// Ends a batch placed in the world by the given transform: drawn by SunBurn's 3D renderer,
        /// which this stand-in does not have, so the batch is dropped.
        /// </summary>
        public void End(Matrix transform)
        {
            queued.Clear();
        }
    }
}
