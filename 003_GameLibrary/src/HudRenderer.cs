/*
 * Draws the player HUD: a translucent red full-screen flash that fades after each Hit, a crosshair
 * while the pistol is held, and name labels placed at item positions in the 3D scene. Hit restarts
 * the fade; when the health passed is negative, Draw stops updating the tween, so the flash holds
 * its current alpha until Reset. Reset completes the tween, so no flash draws until the next hit.
 */
using GameLibrary.Axe;
using BraveTo.SunBurn.Framework.Core;
using BraveTo.SunBurn.Framework.Graphics;
using BraveTo.SunBurn.Framework.Graphics.Sprites;
using BraveTo.SunBurn.Framework.Primitives;
using System.Collections.Generic;
using Vect = Microsoft.Xna.Framework.Vector3;

namespace GameLibrary
{
    public class HudRenderer
    {
        // Constants
        private static Vector3 ITEM_HINT_OFFSET = new Vector3(-0.75f, 0.35f, 0);
        private static Vector2 XButtonScale = new Vector2(0.75f,0.75f);
        /// <summary>
        /// Scale for item labels, moving between 0.008 and 0.0087 with PingPong, so the labels
        /// pulse slightly in size.
        /// </summary>
        private Tween itemHintScaleTween =
            new Tween(0.008f, 0.0087f, 0.6f, new Function(Function.PingPong), true);
		private Vector2 XButtonOffset = new Vector2(-35,20);

        private Vector2 POS_DEBUG = new Vector2(80, 80);
        private Vector2[] POS_DEBUG_OFFSETS = new Vector2[] {
            new Vector2(0,0),
            new Vector2(0,120),
            new Vector2(0,160),
            new Vector2(0,200)
        };

        SpriteBatch sb = new SpriteBatch();

        private Vector2 RedColorScale = new Vector2(256, 256);
        private static Color RedColorRef = new Color(222, 2, 2, 90);
        /// <summary>
        /// Working copy whose alpha Draw overwrites each frame; RedColorRef keeps the alpha of 90
        /// that hitTween fades from toward 0.
        /// </summary>
        Color RedColor = new Color(222, 2, 2, 90);
        Tween hitTween = new Tween(RedColorRef.A, 0, 0.9f);
        bool playerDead = false;

        public HudRenderer()
        {
            Reset();
        }

        public void Reset()
        {
            hitTween.MakeComplete();
            playerDead = false;
        }

        public void Hit(float health)
        {
            // Only negative health counts as dead; zero does not.
            playerDead = health < 0;
            hitTween.Reset();
        }

        public void Draw(GameTime gameTime, ItemTypes currentItem)
        {
            if (!hitTween.IsComplete())
            {
                if (!playerDead)
                {
                    // Skipped while dead, which freezes the tween short of completion and keeps
                    // the overlay on screen.
                    hitTween.Update(gameTime);
                }

                // The tween's current value, from 90 toward 0, becomes the overlay's alpha.
                RedColor.A = (byte)hitTween.Value;

                sb.Begin(SpriteSortMode.None, BlendState.NonPremultiplied);
                sb.Draw(AssetLibrary.WhiteSquare, Vector2.Zero, RedColorScale, 0, Vector2.Zero, RedColor);
                sb.End();
            }

            if (currentItem == ItemTypes.Pistol)
            {
                sb.Begin(SpriteSortMode.None, BlendState.NonPremultiplied);
                sb.Draw(AssetLibrary.CrossHair, GameProperties.ScreenCenterPoint, Vector2.One);
                sb.End();
            }
        }

        public void DrawItemHints(GameTime gameTime, Matrix view, Matrix projection, Vector3 cameraPosition, Vector3 cameraDirection, float Yaw, List<ItemHint> itemHints)
        {
            itemHintScaleTween.Update(gameTime);

            for (int i = 0; i < itemHints.Count; i++)
            {
                // Applied in order: scale the text, flip it about X by π so screen-down text reads
                // upright in 3D, turn it by Yaw, then move it to the hint position plus
                // ITEM_HINT_OFFSET.
                Matrix world = Matrix.CreateScale(itemHintScaleTween.Value)
                    * Matrix.CreateRotationX(MathHelper.Pi)
                    * Matrix.CreateRotationY(Yaw) // move to acquire
                    * Matrix.CreateTranslation(itemHints[i].position + ITEM_HINT_OFFSET); // move to acquire

                // DepthRead lets scene geometry hide labels without labels writing depth; CullNone
                // keeps the flipped quads from being culled.
                sb.Begin(SpriteSortMode.None, BlendState.NonPremultiplied, null, DepthStencilState.DepthRead, RasterizerState.CullNone);

                sb.DrawText(Fonts.ClearFont24, itemHints[i].name, Vector2.Zero, Color.White);
                // The button prompt appears only for hints within acquire range.
                if (itemHints[i].isInAcquireRange)
                {
                    sb.Draw(MainMenuScreen.XButton, XButtonOffset, XButtonScale, 0, Vector2.Zero, Color.White, 1f, true, false, false); // flipped because we're using DepthRead
                }

                // Passing world, view and projection places this batch's sprites in the 3D scene
                // instead of screen space.
                sb.End(world * view * projection);
            }
        }

        /// <summary>
        /// Copies all sixteen elements of an XNA matrix into the engine's Matrix, filling the out
        /// parameter and returning the same value.
        /// </summary>
        public static Matrix toSunburnMatrix(Microsoft.Xna.Framework.Matrix matrix, out Matrix outMatrix)
        {
            outMatrix.M11 = matrix.M11;
            outMatrix.M12 = matrix.M12;
            outMatrix.M13 = matrix.M13;
            outMatrix.M14 = matrix.M14;

            outMatrix.M21 = matrix.M21;
            outMatrix.M22 = matrix.M22;
            outMatrix.M23 = matrix.M23;
            outMatrix.M24 = matrix.M24;

            outMatrix.M31 = matrix.M31;
            outMatrix.M32 = matrix.M32;
            outMatrix.M33 = matrix.M33;
            outMatrix.M34 = matrix.M34;

            outMatrix.M41 = matrix.M41;
            outMatrix.M42 = matrix.M42;
            outMatrix.M43 = matrix.M43;
            outMatrix.M44 = matrix.M44;

            return outMatrix;
        }
    }
}
