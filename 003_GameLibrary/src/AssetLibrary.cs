/*
 * Loads the game's five UI textures from a content database into static fields, and holds a shared
 * background tint and scale. LoadContent must run before any texture field is read, because each
 * one stays null until then.
 */
using BraveTo.SunBurn.Engine.Components;
using BraveTo.SunBurn.Engine.Core;
using BraveTo.SunBurn.Engine.Rendering;
using BraveTo.SunBurn.Framework.Core;
using BraveTo.SunBurn.Framework.Graphics.Textures;
using BraveTo.SunBurn.Framework.Primitives;
using Microsoft.Xna.Framework;
using BraveTo.SunBurn.Framework.Content;
using BraveTo.SunBurn.Framework.Models;
using Color = BraveTo.SunBurn.Framework.Primitives.Color;
using Vector2 = BraveTo.SunBurn.Framework.Primitives.Vector2;

namespace GameLibrary
{
    public class AssetLibrary
    {
        public static Texture2D Controls;
        public static Texture2D Background;
        public static Texture2D WhiteSquare;
        public static Texture2D CrossHair;
        public static Texture2D MuzzelFlash;

        /// <summary>
        /// White with alpha 0.85, so anything drawn with this tint stays slightly see-through.
        /// </summary>
        public static Color BGColor = new Color(1, 1, 1, 0.85f);
        public static Vector2 BGScale = new Vector2(256, 256);

        public static void LoadContent(ContentDatabase content)
        {
            Controls = content.Load<Texture2D>("UI\\Controls");
            Background = content.Load<Texture2D>("UI\\darkness");
            WhiteSquare = content.Load<Texture2D>("UI\\square");
            CrossHair = content.Load<Texture2D>("UI\\CrossHair");
            MuzzelFlash = content.Load<Texture2D>("UI\\MuzzelFlash");
        }
    }
}
