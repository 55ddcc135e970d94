// Stand-in for SunBurn's ContentDatabase (BraveTo.SunBurn.Framework.Content): assets are .xnb
// files under Content/ beside the executable; names may use \ or /. A loaded asset is kept and
// handed out again for the same name. The game's engine assets are not shipped: when there is no
// file for an asset of an engine type (Texture2D, Font, SoundEffect, Effect, Scene,
// SceneEnvironment, ContentRepository), a blank placeholder stands in for it. Any other missing
// asset is an error, as in SunBurn.
using System;
using System.Collections.Generic;
using System.IO;
using BraveTo.SunBurn.Engine.Core;
using BraveTo.SunBurn.Framework.Audio;
using BraveTo.SunBurn.Framework.Graphics.Effects;
using BraveTo.SunBurn.Framework.Graphics.Sprites;
using BraveTo.SunBurn.Framework.Graphics.Textures;

namespace BraveTo.SunBurn.Framework.Content
{
    public class ContentDatabase
    {
        private readonly string rootDirectory = Path.Combine(AppContext.BaseDirectory, "Content");
        private readonly Dictionary<string, object> loaded = new Dictionary<string, object>();

        public T Load<T>(string assetName)
        {
            string name = assetName.Replace('\\', '/');
            object asset;
            if (!loaded.TryGetValue(name, out asset))
            {
                string file = Path.Combine(rootDirectory, name + ".xnb");
                if (File.Exists(file))
                {
                    using (XnbFormatReader reader = new XnbFormatReader(File.OpenRead(file)))
                        asset = reader.ReadAsset<T>();
                }
                else
                {
                    asset = CreatePlaceholder(typeof(T));
                    if (asset == null)
                        throw new FileNotFoundException("Content asset not found: " + assetName, file);
                }
                loaded[name] = asset;
            }
            return (T)asset;
        }

        /// <summary>
        /// A blank asset of an engine type, or null for any other type.
        /// </summary>
        private static object CreatePlaceholder(Type type)
        {
            if (type == typeof(Texture2D))
                return Texture2D.CreateWhite();
            if (type == typeof(Font))
                return new Font();
            if (type == typeof(SoundEffect))
                return new SoundEffect();
            if (type == typeof(Effect))
                return new Effect();
            if (type == typeof(Scene))
                return new Scene();
            if (type == typeof(SceneEnvironment))
                return new SceneEnvironment { VisibleDistance = 500 };
            if (type == typeof(ContentRepository))
                return new ContentRepository();
            return null;
        }
    }
}
