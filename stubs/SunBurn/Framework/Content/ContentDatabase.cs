// Stand-in for SunBurn's ContentDatabase (BraveTo.SunBurn.Framework.Content): assets are .xnb
// files under Content/ beside the executable; names may use \ or /. A loaded asset is kept and
// handed out again for the same name.
using System;
using System.Collections.Generic;
using System.IO;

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
                if (!File.Exists(file))
                    throw new FileNotFoundException("Content asset not found: " + assetName, file);
                using (XnbFormatReader reader = new XnbFormatReader(File.OpenRead(file)))
                    asset = reader.ReadAsset<T>();
                loaded[name] = asset;
            }
            return (T)asset;
        }
    }
}
